using SyvaRex.Server.Data.Security.Entity;

namespace SyvaRex.Server.Data.Core.Dao
{
	/// <summary>
	/// provides methods for handling system users
	/// </summary>
	public interface IUserDao
	{
		/// <summary>
		/// Gets the user that is logged in.
		/// </summary>
		SystemUsersEntity GetLoggedUser();

		/// <summary>
		/// Gets a system user by its credentials.
		/// </summary>
		/// <param name="username">The user name.</param>
		/// <param name="password">The password.</param>
		/// <param name="isTrustedConn">True when the connection is trusted.</param>
		SystemUsersEntity GetUsersEntity(string username, string password, bool isTrustedConn);

		/// <summary>
		/// Saves a client session for the given user and returns its id.
		/// </summary>
		/// <param name="user">The system user.</param>
		object SaveClientSessionsEntity(SystemUsersEntity user);

		/// <summary>
		/// Sets the password of a system user.
		/// </summary>
		/// <param name="idSystemUser">user's id.</param>
		/// <param name="password">The new password.</param>
		void SetPassword(object idSystemUser, string password);
	}
}
