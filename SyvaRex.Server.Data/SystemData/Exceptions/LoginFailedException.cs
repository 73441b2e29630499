/*
 * Exception raised for a failed login, with the four usual constructors; the public serialization
 * constructor lets instances be rebuilt when they are deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace SyvaRex.Server.Data.SystemData.Exceptions {
	[Serializable]
	public class LoginFailedException : ServerApplicationException {

		public LoginFailedException() {}
		public LoginFailedException(SerializationInfo info, StreamingContext context) : base(info, context) {}
		public LoginFailedException(string message) : base(message) {}
		public LoginFailedException(string message, Exception inner) : base(message, inner) {}
	}
}
