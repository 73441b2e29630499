using NHibernate;
using NHibernate.Criterion;
using SyvaRex.Server.Data.Core.ClientSession;
using SyvaRex.Server.Data.Core.Dao;
using SyvaRex.Server.Data.Security.Entity;
using SyvaRex.Server.Data.Security.Enum;

namespace SyvaRex.Server.Data.Security.DAO
{
	/// <summary>
	/// IUserDao on the session of the current request context.
	/// </summary>
	public class UserDao : IUserDao
	{
		private static ISession Session
		{
			get { return AXServerFactory.GetInstance().CreateRequestContext().CurrentSession; }
		}

		/// <summary>
		/// The user of the current request context's client session; null when there is none.
		/// </summary>
		public SystemUsersEntity GetLoggedUser()
		{
			ClientSessionContext clientSession = AXServerFactory.GetInstance().CreateRequestContext().ClientSessionContext;
			return clientSession == null ? null : clientSession.Loggeduser;
		}

		/// <summary>
		/// The Application user of that username and password; on a trusted connection otherwise the
		/// Windows user of that username, without a password; else null.
		/// </summary>
		public SystemUsersEntity GetUsersEntity(string username, string password, bool isTrustedConn)
		{
			SystemUsersEntity user = Session.CreateCriteria(typeof(SystemUsersEntity))
				.Add(Restrictions.Eq(SystemUsersEntity.UsernameProperty, username))
				.Add(Restrictions.Eq(SystemUsersEntity.PasswordProperty, password ?? ""))
				.Add(Restrictions.Eq(SystemUsersEntity.AuthenticationTypeProperty, (int)SecurityEnums.AuthenticationTypes.Application))
				.UniqueResult<SystemUsersEntity>();
			if (user != null || !isTrustedConn)
				return user;
			return Session.CreateCriteria(typeof(SystemUsersEntity))
				.Add(Restrictions.Eq(SystemUsersEntity.UsernameProperty, username))
				.Add(Restrictions.Eq(SystemUsersEntity.AuthenticationTypeProperty, (int)SecurityEnums.AuthenticationTypes.Windows))
				.UniqueResult<SystemUsersEntity>();
		}

		public object SaveClientSessionsEntity(SystemUsersEntity user)
		{
			ClientSessionsEntity clientSession = new ClientSessionsEntity();
			clientSession.User = user;
			return Session.Save(clientSession);
		}

		public void SetPassword(object idSystemUser, string password)
		{
			Session.Get<SystemUsersEntity>(System.Convert.ToInt32(idSystemUser)).Password = password;
		}
	}
}
