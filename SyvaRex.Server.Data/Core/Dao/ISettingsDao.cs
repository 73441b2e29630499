using System;

namespace SyvaRex.Server.Data.Core.Dao
{
	/// <summary>
	/// provides methods for handling settings
	/// </summary>
	public interface ISettingsDao
	{
		/// <summary>
		/// Returns the user settings of the given type for a system user.
		/// </summary>
		/// <param name="userSettingsType">Type of the user settings.</param>
		/// <param name="idSystemUser">user's id.</param>
		object GetUserSettings(Type userSettingsType, object idSystemUser);
	}
}
