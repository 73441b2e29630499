/*
 * A PermissionException subtype with no members of its own, letting callers catch this case
 * separately; every constructor defers to the base.
 */
using System;
using System.Runtime.Serialization;

namespace SyvaRex.Server.Data.SystemData.Exceptions
{
    [Serializable]
    public class ObjectLockClameOvertakenException : PermissionException
    {
        public ObjectLockClameOvertakenException() { }

        /// <summary>
        /// Needed so the serialized exception can be rebuilt on deserialization.
        /// </summary>
        protected ObjectLockClameOvertakenException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public ObjectLockClameOvertakenException(string message) : base(message) { }

        public ObjectLockClameOvertakenException(string message, Exception inner) : base(message, inner) { }
    }
}
