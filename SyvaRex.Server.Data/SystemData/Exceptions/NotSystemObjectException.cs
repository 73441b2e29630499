/*
 * Permission failure raised when a type checked for access implements none of the common system
 * object interfaces; catching PermissionException also catches it.
 */
using System;
using SyvaRex.Server.Data.SystemData.Exceptions;

namespace SyvaRex.Server.Data.SystemData.Exceptions {
	[Serializable]
	public class NotSystemObjectException : PermissionException {
		public NotSystemObjectException() {}
		/// <summary>
		/// Serialization constructor that goes with [Serializable], so the exception can be rebuilt
		/// when it is deserialized.
		/// </summary>
		protected NotSystemObjectException(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context) : base(info, context) {}
		public NotSystemObjectException(string message) : base(message) {}
		public NotSystemObjectException(string message, System.Exception inner) : base(message, inner) {}
	}
}
