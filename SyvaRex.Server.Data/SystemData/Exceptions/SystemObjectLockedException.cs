/*
 * A separate PermissionException subtype with no members of its own, so callers can tell this case
 * apart by type alone. It has the usual four constructors.
 */
using System;
using System.Runtime.Serialization;

namespace SyvaRex.Server.Data.SystemData.Exceptions
{

    [Serializable]
    public class SystemObjectLockedException : PermissionException
    {
        public SystemObjectLockedException() { }

        /// <summary>
        /// Used when the exception is deserialized; it passes the stored state on to
        /// PermissionException.
        /// </summary>
        protected SystemObjectLockedException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context) { }

        public SystemObjectLockedException(string message) : base(message) { }

        public SystemObjectLockedException(string message, Exception inner) : base(message, inner) { }
    }  

}
