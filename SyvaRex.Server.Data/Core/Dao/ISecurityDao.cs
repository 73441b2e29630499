using System.Collections;
using SyvaRex.NET.Common.Core.Collections;
using SyvaRex.Server.Data.Security.DTO;
using SyvaRex.Server.Data.Security.Entity;

namespace SyvaRex.Server.Data.Core.Dao
{
	/// <summary>
	/// Data access used by the security layer for users, roles, system objects, locks and
	/// permissions.
	/// </summary>
	public interface ISecurityDao
	{
		/// <summary>
		/// Gets a system user by username.
		/// </summary>
		/// <param name="userName">The user name.</param>
		/// <returns>Returns a <see cref="T:SystemUsersEntity"/>.</returns>
		SystemUsersEntity GetSystemUserEntity(string userName);

		/// <summary>
		/// Gets a system user by its primary key.
		/// </summary>
		///<param name="idSystemUser">user's id.</param>
		/// <returns>Returns a <see cref="T:SystemUsersEntity"/>.</returns>
		SystemUsersEntity GetSystemUserEntity(object idSystemUser);

		/// <summary>
		/// Gets a username by his e-mail.
		/// </summary>
		/// <param name="emailAddress">The e-mail address.</param>
		string GetUsernameByEmail(string emailAddress);

		/// <summary>
		/// The list is untyped, so callers must cast its elements.
		/// </summary>
		IList GetUsers();

		/// <summary>
		/// returns an string array with 2 items = {0=>idSSession,1=>Msg}. the system should know what to do
		/// </summary>
		object[] Login(string username, string password);

		/// <summary>
		/// This overload returns the same two-item array as the Login overload above, with a
		/// trusted-connection flag added.
		/// </summary>
		object[] Login(string username, string password, bool isTrustedConn);

		/// <summary>
		/// Returns all system users, using the excludeSystemUserIds as exception
		/// </summary>
		/// <param name="excludedSystemUserIds">users that will not be shown.</param>
		IList GetSystemUserList(IList excludedSystemUserIds);

		/// <summary>
		/// The list is untyped, like the other lists returned here.
		/// </summary>
		IList GetSystemRoleList();

		/// <summary>
		/// The list is untyped, like the other lists returned here.
		/// </summary>
		IList GetSystemUserInRoleList();

		/// <summary>
		/// returns a system object properties based on the objectName parameter
		/// </summary>
		SystemObjectsEntity GetSystemObject(string objectName);

		/// <summary>
		/// returns a list of permissions to an object in the system based on a objectname
		/// </summary>
		IList GetCurrentUserPermissionsOnObject(string objectName);

		/// <summary>
		/// Releases all the locks to determine object. all users refers to all the users of the object
		/// </summary>
		void ReleaseLocks(string objectName, object idObjectInstance, bool otherUsers);

		/// <summary>
		/// Registers a lock to a specific object in the system
		/// </summary>
		void RegisterLock(string objectName, object idObjectInstance);

		/// <summary>
		/// Returns the system objects
		/// </summary>
		IList GetSystemObjectLocksByCurrentUser(string objectName, object idObjectInstance);

		/// <summary>
		/// Returns the type of the lock of a specific object
		/// </summary>
		IList GetSystemObjectLocksByOther(string name, object idObjectInstance);

		/// <summary>
		/// Returns the lock type of the System Object
		/// </summary>
		int GetSystemObjectLockType(string objectName);

		/// <summary>
		/// Gets the current user action permissions
		/// </summary>
		/// <param name="systemObjectType">Type of the system object.</param>
		/// <param name="loggedUser">The logged user.</param>
		DictionaryMap<string, ActionPermissionsDTO> GetCurrentUserActionPermissionList(int systemObjectType, SystemUsersEntity loggedUser);
	}
}
