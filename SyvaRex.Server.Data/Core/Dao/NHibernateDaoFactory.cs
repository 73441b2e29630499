using SyvaRex.Server.Data.Security.DAO;

namespace SyvaRex.Server.Data.Core.Dao
{
	/// <summary>
	/// Creates the DAOs that work on NHibernate through the current request context.
	/// </summary>
	public class NHibernateDaoFactory : IDaoFactory
	{
		public IEntityDao CreateEntityDao()
		{
			return new EntityDao();
		}

		public ISecurityDao CreateSecurityDao()
		{
			return new SecurityDao();
		}

		public IUserDao CreateUserDao()
		{
			return new UserDao();
		}

		public ISettingsDao CreateSettingsDao()
		{
			return new SettingsDao();
		}
	}
}
