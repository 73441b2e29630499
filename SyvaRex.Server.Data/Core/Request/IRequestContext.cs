using NHibernate;
using SyvaRex.Server.Data.Core.ClientSession;

namespace SyvaRex.Server.Data.Core.Request
{
	/// <summary>
	/// Represents the database operations that can be performed.
	/// </summary>
	public interface IRequestContext
	{
		/// <summary>
		/// Returns / Sets the client session of the current session.
		/// </summary>
		ClientSessionContext ClientSessionContext { get; set; }

		/// <summary>
		/// Closes the current session.
		/// </summary>
		void CloseSession();

		/// <summary>
		/// Returns the current session.
		/// </summary>
		ISession CurrentSession { get;}

		/// <summary>
		/// Rolls back the transaction.
		/// </summary>
		void RollbackTransaction();

		/// <summary>
		/// Starts a new transaction.
		/// </summary>
		void BeginTransaction();

		/// <summary>
		/// Commits the current transaction.
		/// </summary>
		void CommitTransaction();

		/// <summary>
		/// Returns / Sets the transaction of the current session. 
		/// </summary>
		ITransaction CurrentTransaction { get; set;}

		/// <summary>
		/// Flushs the current session. 
		/// </summary>
		void FlushSession();
	}
}
