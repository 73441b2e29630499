/*
 * A separate PermissionException subtype with no members of its own, so callers can catch this
 * case by type alone; it offers the usual four constructors.
 */
using System;
using System.Runtime.Serialization;

namespace SyvaRex.Server.Data.SystemData.Exceptions
{
    [Serializable]
    public class WritePermissionException : PermissionException
    {
        public WritePermissionException() { }

        /// <summary>
        /// Used when the exception is deserialized; it passes the stored state on to
        /// PermissionException.
        /// </summary>
        protected WritePermissionException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context) { }

        public WritePermissionException(string message) : base(message) { }

        public WritePermissionException(string message, Exception inner) : base(message, inner) { }
    }  
}
