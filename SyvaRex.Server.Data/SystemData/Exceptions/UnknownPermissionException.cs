/*
 * A separate PermissionException subtype with no members of its own, so catch blocks can handle
 * this case apart from other permission errors.
 */
using System;
using System.Runtime.Serialization;

namespace SyvaRex.Server.Data.SystemData.Exceptions
{
    [Serializable]
    public class UnknownPermissionException : PermissionException
    {
        public UnknownPermissionException() { }

        /// <summary>
        /// Rebuilds the exception from serialized data, as the Serializable attribute requires.
        /// </summary>
        protected UnknownPermissionException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context) { }

        public UnknownPermissionException(string message) : base(message) { }

        public UnknownPermissionException(string message, Exception inner) : base(message, inner) { }
    }  
}
