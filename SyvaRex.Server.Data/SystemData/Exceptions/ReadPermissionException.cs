/*
 * Permission failure for a denied read; SecurityManager passes the checked type's name as the
 * message.
 */
using System;

namespace SyvaRex.Server.Data.SystemData.Exceptions {
	[Serializable]
	public class ReadPermissionException : PermissionException {
		public ReadPermissionException() {}
		/// <summary>
		/// Deserialization constructor, which hands the stored data on to PermissionException.
		/// </summary>
		protected ReadPermissionException(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context) : base(info, context) {}
		public ReadPermissionException(string message) : base(message) {}
		public ReadPermissionException(string message, System.Exception inner) : base(message, inner) {}
	}
}
