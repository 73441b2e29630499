using System;
using System.Runtime.Serialization;

namespace SyvaRex.Server.Data.SystemData.Exceptions
{
	/// <summary>
	/// Used to represent that the SystemObject is not SystemObjectType 'IGenericBaseEntity' or 'IExecutableObject'
	/// </summary>
	[Serializable]
	public class InvalidSystemObjectTypeException : PermissionException
	{
		/// <summary>
		/// Contructor.
		/// </summary>
		public InvalidSystemObjectTypeException()
		{
		}

		/// <summary>
		/// Constructor. Used in .NET serialization process.
		/// </summary>
		protected InvalidSystemObjectTypeException(SerializationInfo info,
		                               StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Constructor. Initializes the exception with a user-defined message.
		/// </summary>
		/// <param name="message">User defined message.</param>
		public InvalidSystemObjectTypeException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Constructor. Initializes the exception with a user-defined message and an inner exception.
		/// </summary>
		/// <param name="message">User defined message.</param>
		/// <param name="inner">Inner-exception to be wrapped.</param>
		public InvalidSystemObjectTypeException(string message, Exception inner) : base(message, inner)
		{}
	}
}
