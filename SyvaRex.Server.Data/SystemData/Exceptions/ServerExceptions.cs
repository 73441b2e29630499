/*
 * Server exception hierarchy rooted at ServerApplicationException, which derives from
 * ApplicationException. MaxNumberOfRecordsExceededException and PermissionException sit directly
 * under it, and DeletePermissionException sits under PermissionException. Every class offers the
 * same four constructors: none, message, message with inner exception, and a protected one for
 * deserialization.
 */
using System;

namespace SyvaRex.Server.Data.SystemData.Exceptions {
	[Serializable]
	public class ServerApplicationException : ApplicationException {
		public ServerApplicationException() {}
		protected ServerApplicationException(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context) : base(info, context) {}
		public ServerApplicationException(string message) : base(message) {}
		public ServerApplicationException(string message, System.Exception inner) : base(message, inner) {}
	}

	[Serializable]
	public class MaxNumberOfRecordsExceededException : ServerApplicationException {
		public MaxNumberOfRecordsExceededException() {}
		protected MaxNumberOfRecordsExceededException(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context) : base(info, context) {}
		public MaxNumberOfRecordsExceededException(string message) : base(message) {}
		public MaxNumberOfRecordsExceededException(string message, System.Exception inner) : base(message, inner) {}
	}

	[Serializable]
	public class PermissionException : ServerApplicationException {
		public PermissionException() {}
		protected PermissionException(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context) : base(info, context) {}
		public PermissionException(string message) : base(message) {}
		public PermissionException(string message, System.Exception inner) : base(message, inner) {}
	}

	[Serializable]
	public class DeletePermissionException : PermissionException {
		public DeletePermissionException() {}
		protected DeletePermissionException(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context) : base(info, context) {}
		public DeletePermissionException(string message) : base(message) {}
		public DeletePermissionException(string message, System.Exception inner) : base(message, inner) {}
	}
}
