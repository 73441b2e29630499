/*
 * Permission exception subtype marked Obsolete, with the standard constructors. Its serialization
 * constructor is protected, so only subclasses or reflection-based deserialization can reach it.
 */
using System;
using System.Runtime.Serialization;

namespace SyvaRex.Server.Data.SystemData.Exceptions {
	[Serializable]
	[Obsolete]
	public class ShowPermissionException : PermissionException {

		public ShowPermissionException() {}
		protected ShowPermissionException(SerializationInfo info, StreamingContext context) : base(info, context) {}
		public ShowPermissionException(string message) : base(message) {}
		public ShowPermissionException(string message, Exception inner) : base(message, inner) {}
	}
}
