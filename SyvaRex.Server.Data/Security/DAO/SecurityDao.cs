/*
 * Reads and writes users, roles, system objects, permissions and locks for the security layer
 * through NHibernate. Every member takes the session and client session from the request context
 * that AXServerFactory gives on each access, so the DAO keeps no state of its own. Login puts the
 * client session into that context, and the members that read LoggedUser depend on it. Locks
 * follow one cycle: RegisterLock saves a lock, the two GetSystemObjectLocks queries split the
 * locks by owner, and ReleaseLocks moves them into the lock history.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using SyvaRex.NET.Common.Core.Collections;
using SyvaRex.Server.Data.Core.ClientSession;
using SyvaRex.Server.Data.Core.Dao;
using SyvaRex.Server.Data.Core.Request;
using SyvaRex.Server.Data.Security.DTO;
using SyvaRex.Server.Data.Security.Entity;
using SyvaRex.Server.Data.Security.Enum;

namespace SyvaRex.Server.Data.Security.DAO
{
	/// <summary>
	/// ISecurityDao on the session of the current request context; writes are committed by the
	/// caller's request context.
	/// </summary>
	public class SecurityDao : ISecurityDao
	{
		/// <summary>
		/// The permissions of the roles of the user :idUser; conditions on them follow.
		/// </summary>
		private const string UserPermissionsQuery = "select p from SystemPermissionsEntity p, SystemUsersInRolesEntity ur " +
			"where ur.SystemRole = p.SystemRole and ur.SystemUser.Id = :idUser ";

		private static IRequestContext RequestContext
		{
			get { return AXServerFactory.GetInstance().CreateRequestContext(); }
		}

		private static ISession Session
		{
			get { return RequestContext.CurrentSession; }
		}

		/// <summary>
		/// Null when the request context has no client session, so members that read LoggedUser.Id
		/// need Login to have run in the same context first.
		/// </summary>
		private static SystemUsersEntity LoggedUser
		{
			get { return AXServerFactory.GetInstance().CreateUserDao().GetLoggedUser(); }
		}

		public SystemUsersEntity GetSystemUserEntity(string userName)
		{
			// UniqueResult gives null when no user has that name and throws when more than one
			// does.
			return Session.CreateCriteria(typeof(SystemUsersEntity))
				.Add(Restrictions.Eq(SystemUsersEntity.UsernameProperty, userName)).UniqueResult<SystemUsersEntity>();
		}

		public SystemUsersEntity GetSystemUserEntity(object idSystemUser)
		{
			// Convert.ToInt32 takes the id as a string or any numeric type, so "42" and 42L both
			// load row 42; Get gives null when there is no such row.
			return Session.Get<SystemUsersEntity>(Convert.ToInt32(idSystemUser));
		}

		public string GetUsernameByEmail(string emailAddress)
		{
			// SetMaxResults(1) keeps an address shared by several users from failing as
			// UniqueResult would; the query sets no order, so the first match is not fixed.
			IList users = Session.CreateCriteria(typeof(SystemUsersEntity))
				.Add(Restrictions.Eq(SystemUsersEntity.EmailProperty, emailAddress)).SetMaxResults(1).List();
			return users.Count == 0 ? null : ((SystemUsersEntity)users[0]).Username;
		}

		public IList GetUsers()
		{
			return Session.CreateCriteria(typeof(SystemUsersEntity)).List();
		}

		public object[] Login(string username, string password)
		{
			return Login(username, password, false);
		}

		/// <summary>
		/// On success stores the client session, makes it the request context's client session and
		/// returns { session id, null }; on failure returns { null, message }.
		/// </summary>
		public object[] Login(string username, string password, bool isTrustedConn)
		{
			IUserDao userDao = AXServerFactory.GetInstance().CreateUserDao();
			// With isTrustedConn a Windows user may match without a password; otherwise only an
			// Application user with that password does.
			SystemUsersEntity user = userDao.GetUsersEntity(username, password, isTrustedConn);
			if (user == null)
				return new object[] { null, "Login failed: wrong username or password." };
			// Save returns the generated id of the new client session, and that id is what the
			// caller gets back as the session id.
			object idSession = userDao.SaveClientSessionsEntity(user);
			// This is what makes LoggedUser and RegisterLock work for later calls in this request
			// context.
			RequestContext.ClientSessionContext = new ClientSessionContext(idSession, user);
			return new object[] { idSession, null };
		}

		public IList GetSystemUserList(IList excludedSystemUserIds)
		{
			ICriteria criteria = Session.CreateCriteria(typeof(SystemUsersEntity));
			// A null or empty list adds no restriction, so every user is returned.
			if (excludedSystemUserIds != null && excludedSystemUserIds.Count > 0)
				criteria.Add(Restrictions.Not(Restrictions.In("Id", excludedSystemUserIds)));
			return criteria.List();
		}

		public IList GetSystemRoleList()
		{
			return Session.CreateCriteria(typeof(SystemRolesEntity)).List();
		}

		public IList GetSystemUserInRoleList()
		{
			return Session.CreateCriteria(typeof(SystemUsersInRolesEntity)).List();
		}

		public SystemObjectsEntity GetSystemObject(string objectName)
		{
			return Session.CreateCriteria(typeof(SystemObjectsEntity))
				.Add(Restrictions.Eq(SystemObjectsEntity.NameProperty, objectName)).UniqueResult<SystemObjectsEntity>();
		}

		/// <summary>
		/// The permissions of the logged user's roles on the system object of that name.
		/// </summary>
		public IList GetCurrentUserPermissionsOnObject(string objectName)
		{
			return Session.CreateQuery(UserPermissionsQuery + "and p.SystemObject.Name = :name")
				.SetParameter("idUser", LoggedUser.Id).SetParameter("name", objectName).List();
		}

		/// <summary>
		/// Removes the logged user's locks on the instance, and every user's when otherUsers is
		/// true; each one is written to the lock history with its end.
		/// </summary>
		public void ReleaseLocks(string objectName, object idObjectInstance, bool otherUsers)
		{
			ICriteria criteria = LocksCriteria(objectName, idObjectInstance);
			// Without this restriction the query matches the locks of all users on the instance.
			if (!otherUsers)
				criteria.Add(Restrictions.Eq("SystemUser.Id", LoggedUser.Id));
			foreach (SystemObjectLocksEntity lockEntity in criteria.List())
			{
				SystemObjectLockHistoryEntity history = new SystemObjectLockHistoryEntity();
				history.IdObjectInstance = lockEntity.IdObjectInstance;
				history.LockBegin = lockEntity.LockBegin;
				// The same local clock as LockBegin in RegisterLock, so the history keeps both
				// ends on one time base.
				history.LockEnd = DateTime.Now;
				history.SystemUser = lockEntity.SystemUser;
				history.SystemObject = lockEntity.SystemObject;
				history.ClientSession = lockEntity.ClientSession;
				Session.Save(history);
				// Taken out of the system object's loaded lock set before Delete, so that
				// collection matches the deletion within this session.
				lockEntity.SystemObject.SystemObjectLocksSet.Remove(lockEntity);
				Session.Delete(lockEntity);
			}
		}

		/// <summary>
		/// Locks the instance for the logged user in the current client session, from now.
		/// </summary>
		public void RegisterLock(string objectName, object idObjectInstance)
		{
			SystemObjectLocksEntity lockEntity = new SystemObjectLocksEntity();
			// Stored as text because LocksCriteria compares against idObjectInstance.ToString(),
			// so an id of 42 and "42" find the same lock.
			lockEntity.IdObjectInstance = idObjectInstance.ToString();
			lockEntity.LockBegin = DateTime.Now;
			lockEntity.SystemUser = LoggedUser;
			lockEntity.SystemObject = GetSystemObject(objectName);
			// Needs the client session context that Login set; its id loads the
			// ClientSessionsEntity that the lock is tied to.
			lockEntity.ClientSession = Session.Get<ClientSessionsEntity>(RequestContext.ClientSessionContext.IdClientSession);
			Session.Save(lockEntity);
		}

		public IList GetSystemObjectLocksByCurrentUser(string objectName, object idObjectInstance)
		{
			return LocksCriteria(objectName, idObjectInstance).Add(Restrictions.Eq("SystemUser.Id", LoggedUser.Id)).List();
		}

		public IList GetSystemObjectLocksByOther(string name, object idObjectInstance)
		{
			return LocksCriteria(name, idObjectInstance).Add(Restrictions.Not(Restrictions.Eq("SystemUser.Id", LoggedUser.Id))).List();
		}

		private static ICriteria LocksCriteria(string objectName, object idObjectInstance)
		{
			// The alias lets the criteria reach the system object's Name across the association.
			return Session.CreateCriteria(typeof(SystemObjectLocksEntity))
				.CreateAlias(SystemObjectLocksEntity.SystemObjectProperty, "systemObject")
				.Add(Restrictions.Eq("systemObject.Name", objectName))
				.Add(Restrictions.Eq(SystemObjectLocksEntity.IdObjectInstanceProperty, idObjectInstance.ToString()));
		}

		public int GetSystemObjectLockType(string objectName)
		{
			return GetSystemObject(objectName).LockType;
		}

		/// <summary>
		/// For each system object of that type, under its name, the menu and navigation flags of the
		/// user's roles' permissions on it; a superuser gets every flag.
		/// </summary>
		public DictionaryMap<string, ActionPermissionsDTO> GetCurrentUserActionPermissionList(int systemObjectType, SystemUsersEntity loggedUser)
		{
			DictionaryMap<string, ActionPermissionsDTO> result = new DictionaryMap<string, ActionPermissionsDTO>();
			IList systemObjects = Session.CreateCriteria(typeof(SystemObjectsEntity))
				.Add(Restrictions.Eq(SystemObjectsEntity.SystemObjectTypeProperty, systemObjectType)).List();
			// The permissions for the whole type are loaded in one query and matched in memory for
			// each object, instead of one query per object.
			List<SystemPermissionsEntity> permissions = new List<SystemPermissionsEntity>(Session.CreateQuery(UserPermissionsQuery + "and p.SystemObject.SystemObjectType = :type")
				.SetParameter("idUser", loggedUser.Id).SetParameter("type", systemObjectType).List<SystemPermissionsEntity>());
			foreach (SystemObjectsEntity systemObject in systemObjects)
			{
				// For a superuser every flag is true without looking at permissions. Otherwise a
				// flag is true when any permission on this object has that operation. For example,
				// a single permission with OperationType (int)VisibleInMenu sets only the
				// VisibleInMenu flag.
				Func<SecurityEnums.SystemOperations, bool> has = operation => loggedUser.IsSuperuser ||
					permissions.Exists(p => p.SystemObject.Equals(systemObject) && p.OperationType == (int)operation);
				// DictionaryMap.Add throws on a duplicate key, so two system objects of this type
				// with the same name make the call fail.
				result.Add(systemObject.Name, new ActionPermissionsDTO(systemObject.Id, systemObject.Name,
					has(SecurityEnums.SystemOperations.EnabledInMenu), has(SecurityEnums.SystemOperations.VisibleInMenu),
					has(SecurityEnums.SystemOperations.EnabledInNavigation), has(SecurityEnums.SystemOperations.VisibleInNavigation),
					systemObject.Description));
			}
			return result;
		}
	}
}
