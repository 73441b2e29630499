/*
 * A PermissionException subtype that adds no members, so code can catch it apart from other
 * permission failures; each constructor passes straight to the base.
 */
using System;
using System.Runtime.Serialization;

namespace SyvaRex.Server.Data.SystemData.Exceptions
{
    [Serializable]
    public class CreatePermissionException : PermissionException
    {
        public CreatePermissionException() { }

        protected CreatePermissionException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public CreatePermissionException(string message) : base(message) { }

        public CreatePermissionException(string message, Exception inner) : base(message, inner) { }
    }
}
