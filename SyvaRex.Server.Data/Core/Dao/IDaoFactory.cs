namespace SyvaRex.Server.Data.Core.Dao
{
	/// <summary>
	/// Handles and provides Dao factories
	/// </summary>
	public interface IDaoFactory
	{
		/// <summary>
		/// returns a concrete IEntityDao
		/// </summary>
		IEntityDao CreateEntityDao();

		/// <summary>
		/// returns a concrete ISecurityDao
		/// </summary>
		ISecurityDao CreateSecurityDao();

		/// <summary>
		/// returns a concrete IUserDao
		/// </summary>
		IUserDao CreateUserDao();

		/// <summary>
		/// Returns a concrete ISettingsDao.
		/// </summary>
		/// <returns>A new ISettingsDao object.</returns>
		ISettingsDao CreateSettingsDao();
	}
}
