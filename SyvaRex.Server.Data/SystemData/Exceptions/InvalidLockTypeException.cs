/*
 * A separate PermissionException subtype, so callers can catch this case on its own. It adds no
 * members and has the usual four constructors.
 */
using System;
using System.Runtime.Serialization;

namespace SyvaRex.Server.Data.SystemData.Exceptions
{
    [Serializable]
    public class InvalidLockTypeException : PermissionException
    {
        public InvalidLockTypeException() { }

        /// <summary>
        /// Rebuilds the exception from serialized data, as the Serializable attribute requires.
        /// </summary>
        protected InvalidLockTypeException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context) { }

        public InvalidLockTypeException(string message) : base(message) { }

        public InvalidLockTypeException(string message, Exception inner) : base(message, inner) { }
    }  
}
