/*
 * Keeps one request's NHibernate session and transaction. The session opens on the first read of
 * CurrentSession; CloseSession closes it and clears both fields, so the next read opens a new
 * session. CommitTransaction and RollbackTransaction need a BeginTransaction first.
 */
using NHibernate;
using SyvaRex.Server.Data.Core.ClientSession;

namespace SyvaRex.Server.Data.Core.Request
{
	/// <summary>
	/// Request context of one thread: opens its NHibernate session on first use.
	/// </summary>
	public class NHibernateRequestContext : IRequestContext
	{
		private readonly ISessionFactory _SessionFactory;
		private ISession _Session;
		private ITransaction _Transaction;
		private ClientSessionContext _ClientSessionContext;

		public NHibernateRequestContext(ISessionFactory sessionFactory)
		{
			_SessionFactory = sessionFactory;
		}

		public ClientSessionContext ClientSessionContext
		{
			get { return _ClientSessionContext; }
			set { _ClientSessionContext = value; }
		}

		public ISession CurrentSession
		{
			get { return _Session ?? (_Session = _SessionFactory.OpenSession()); }
		}

		public ITransaction CurrentTransaction
		{
			get { return _Transaction; }
			set { _Transaction = value; }
		}

		public void CloseSession()
		{
			if (_Session == null)
				return;
			_Session.Close();
			_Session = null;
			// The transaction belonged to the closed session, so it is cleared with it.
			_Transaction = null;
		}

		public void BeginTransaction()
		{
			_Transaction = CurrentSession.BeginTransaction();
		}

		public void CommitTransaction()
		{
			_Transaction.Commit();
			// Clearing it means the next transaction needs another BeginTransaction.
			_Transaction = null;
		}

		public void RollbackTransaction()
		{
			_Transaction.Rollback();
			_Transaction = null;
		}

		public void FlushSession()
		{
			CurrentSession.Flush();
		}
	}
}
