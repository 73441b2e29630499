/*
 * Database-backed tests of login, password change, permission checks, pessimistic locks,
 * system-object sync, security listings and user settings. The three processors at the top drive
 * the ASecure base classes: CheckProcessor asks for one operation on one type, PublishNewsAction
 * checks Execute on itself, and EditNewsItem registers lock data. UserWithPermissions creates a
 * user, a role, the link between them and one permission row per operation on a named system
 * object. Tests switch users by calling Login, which sets the logged user; the order of these
 * calls decides whose permissions and locks each check sees.
 */
using System;
using System.Collections;
using System.Linq;
using NewsWeb.Server.Data.News.Entity;
using SyvaRex.NET.Common.Core.Collections;
using SyvaRex.NET.Common.Core.Reflection;
using SyvaRex.Server.Data;
using SyvaRex.Server.Data.Core.Dao;
using SyvaRex.Server.Data.Security.DTO;
using SyvaRex.Server.Data.Security.Entity;
using SyvaRex.Server.Data.Security.Enum;
using SyvaRex.Server.Data.Security.Permissions;
using SyvaRex.Server.Data.Settings;
using SyvaRex.Server.Data.SystemData.Exceptions;
using Xunit;

namespace SyvaRex.Tests
{
    /// <summary>
    /// A processor that checks one operation on one type.
    /// </summary>
    public class CheckProcessor : ASecure
    {
        public CheckProcessor(Type type, int operationType)
        {
            // The entry built by CreateCheckPermission for this type and operation is what
            // CheckPermission tests.
            PermissionDataList.Add(CreateCheckPermission(type, operationType));
        }

        public override void Process()
        {
        }
    }

    /// <summary>
    /// An executable action: it checks the Execute permission on its own type.
    /// </summary>
    public class PublishNewsAction : AExecutableSecure
    {
        public override void Process()
        {
        }
    }

    /// <summary>
    /// A processor that locks one news item; its category type is registered without an instance.
    /// </summary>
    public class EditNewsItem : ALockableSecure
    {
        public EditNewsItem(object idNewsItem)
        {
            // The category type is registered with a null id, so no instance of it is locked. The
            // item is registered with its own id.
            AddLockData(typeof(NewsCategoriesEntity), null);
            AddLockData(typeof(NewsItemsEntity), idNewsItem);
        }

        public override void Process()
        {
        }
    }

    public class SecurityTests
    {
        /// <summary>
        /// The SystemObjects name of the news item entity, as the sync stores it.
        /// </summary>
        private static readonly string NewsItemsName = ReflectionManager.GetInstance().CreateClassPlusAssemblyName(typeof(NewsItemsEntity));

        private static ISecurityDao SecurityDao
        {
            get { return AXServerFactory.GetInstance().CreateSecurityDao(); }
        }

        private static IUserDao UserDao
        {
            get { return AXServerFactory.GetInstance().CreateUserDao(); }
        }

        /// <summary>
        /// A user in a new role that has the operations on the named system object.
        /// </summary>
        private static SystemUsersEntity UserWithPermissions(string username, string systemObjectName, params SecurityEnums.SystemOperations[] operations)
        {
            // Each call creates a new role named after the user, so users never share roles.
            IEntityDao dao = AXServerFactory.GetInstance().CreateEntityDao();
            SystemUsersEntity user = News.User(username, "secret", "Last " + username);
            SystemRolesEntity role = new SystemRolesEntity();
            role.Name = "Role of " + username;
            dao.Save(role);
            SystemUsersInRolesEntity userInRole = new SystemUsersInRolesEntity();
            userInRole.SystemUser = user;
            userInRole.SystemRole = role;
            dao.Save(userInRole);
            foreach (SecurityEnums.SystemOperations operation in operations)
            {
                SystemPermissionsEntity permission = new SystemPermissionsEntity();
                permission.SystemRole = role;
                // The lookup is by name, so the system object must already exist. The executable
                // and removed-type tests register theirs first.
                permission.SystemObject = SecurityDao.GetSystemObject(systemObjectName);
                permission.OperationType = (int)operation;
                dao.Save(permission);
            }
            return user;
        }

        [Fact]
        public void LoginStoresTheClientSessionAndLogsTheUserIn()
        {
            TestDatabase.Reset();
            News.User("editor", "secret", "Editor");
            // A Windows-authenticated user saved with an empty password.
            News.User("DOMAIN\\win", "", "Windows", false, (int)SecurityEnums.AuthenticationTypes.Windows);

            // A wrong password gives null at index 0 and a value at index 1. No user is logged in
            // and no ClientSessions row is written.
            object[] failed = SecurityDao.Login("editor", "wrong");
            Assert.Null(failed[0]);
            Assert.NotNull(failed[1]);
            Assert.Null(UserDao.GetLoggedUser());
            Assert.Equal(0, TestDatabase.Count("select count(*) from ClientSessions"));
            // Without the trusted flag, the Windows user is not found: the password query only
            // looks at Application users, and the Windows fallback is skipped.
            Assert.Null(SecurityDao.Login("DOMAIN\\win", "other")[0]);

            // A successful login writes one ClientSessions row and makes this user the logged
            // user.
            object[] login = SecurityDao.Login("editor", "secret");
            Assert.NotNull(login[0]);
            Assert.Null(login[1]);
            Assert.Equal("editor", UserDao.GetLoggedUser().Username);
            Assert.Equal(1, TestDatabase.Count("select count(*) from ClientSessions"));

            // With the trusted flag, GetUsersEntity falls back to the Windows user matched by name
            // alone, so a null password is enough.
            Assert.NotNull(SecurityDao.Login("DOMAIN\\win", null, true)[0]);
            Assert.Equal("DOMAIN\\win", UserDao.GetLoggedUser().Username);
        }

        [Fact]
        public void SetPasswordChangesThePasswordThatLogsIn()
        {
            TestDatabase.Reset();
            SystemUsersEntity user = News.User("editor", "secret", "Editor");
            TestDatabase.Context.BeginTransaction();
            // SetPassword loads the user by its id converted to int and assigns Password on the
            // session's entity. The commit writes the change without any explicit Update call.
            UserDao.SetPassword(user.Id, "changed");
            TestDatabase.Context.CommitTransaction();
            TestDatabase.NewSession();

            // After the change the old password no longer logs in.
            Assert.Null(SecurityDao.Login("editor", "secret")[0]);
            Assert.NotNull(SecurityDao.Login("editor", "changed")[0]);
        }

        [Fact]
        public void PermissionChecksFollowTheRolesPermissions()
        {
            TestDatabase.Reset();
            UserWithPermissions("reader", NewsItemsName, SecurityEnums.SystemOperations.Read);
            News.User("admin", "secret", "Admin", true);

            SecurityDao.Login("reader", "secret");
            // Read is granted and passes. Write on the same type throws WritePermissionException,
            // and Delete on categories, which have no permissions, throws
            // DeletePermissionException.
            new CheckProcessor(typeof(NewsItemsEntity), SecurityEnums.OperationTypes.READ).CheckPermission();
            Assert.Throws<WritePermissionException>(() => new CheckProcessor(typeof(NewsItemsEntity), SecurityEnums.OperationTypes.WRITE).CheckPermission());
            Assert.Throws<DeletePermissionException>(() => new CheckProcessor(typeof(NewsCategoriesEntity), SecurityEnums.OperationTypes.DELETE).CheckPermission());
            // CheckProcessor itself is not a registered system object, so NotSystemObjectException
            // is thrown.
            Assert.Throws<NotSystemObjectException>(() => new CheckProcessor(typeof(CheckProcessor), SecurityEnums.OperationTypes.READ).CheckPermission());
            Assert.Single(SecurityDao.GetCurrentUserPermissionsOnObject(NewsItemsName).Cast<SystemPermissionsEntity>());

            // The superuser has no role or permission rows, yet both checks pass.
            SecurityDao.Login("admin", "secret");
            new CheckProcessor(typeof(NewsItemsEntity), SecurityEnums.OperationTypes.READ).CheckPermission();
            new CheckProcessor(typeof(NewsItemsEntity), SecurityEnums.OperationTypes.WRITE).CheckPermission();
        }

        [Fact]
        public void ExecutableActionNeedsTheExecutePermission()
        {
            TestDatabase.Reset();
            string actionName = ReflectionManager.GetInstance().CreateClassPlusAssemblyName(typeof(PublishNewsAction));
            // The action type is registered as an executable system object before permissions can
            // be attached to it.
            SystemObjectsManager.GetInstance().AddNewSystemObjectsListInDatabase(new ArrayList { actionName }, SystemObjectsHelper.SYSTEM_OBJECT_TYPE_EXECUTABLE_OBJECT);
            UserWithPermissions("publisher", actionName, SecurityEnums.SystemOperations.Execute);
            UserWithPermissions("reader", actionName, SecurityEnums.SystemOperations.Read);

            SecurityDao.Login("publisher", "secret");
            new PublishNewsAction().CheckPermission();
            SecurityDao.Login("reader", "secret");
            // A Read permission alone on an executable gives UnknownPermissionException, not a
            // pass.
            Assert.Throws<UnknownPermissionException>(() => new PublishNewsAction().CheckPermission());
        }

        [Fact]
        public void PessimisticLocksBlockOtherUsersUntilReleasedOrTimedOut()
        {
            TestDatabase.Reset();
            // Every news entity type is switched to pessimistic locking before the lock calls
            // below.
            TestDatabase.Context.CurrentSession.CreateSQLQuery("update SystemObjects set LockType = :lockType where Name like '%, NewsWeb.Server.Data.News'")
                .SetParameter("lockType", (int)SecurityEnums.SystemLockTypes.Pessimistic).ExecuteUpdate();
            NewsItemsEntity item = News.Item(News.Category("SPORT", "Sport"), "Cup final");
            News.User("first", "secret", "First");
            News.User("second", "secret", "Second");
            EditNewsItem edit = new EditNewsItem(item.Id);

            SecurityDao.Login("first", "secret");
            // The holder of the lock passes its own Write check.
            edit.LockObject();
            edit.CheckLocks(SecurityEnums.OperationTypes.WRITE);
            SecurityDao.Login("second", "secret");
            // While the lock is held, the second user is blocked even for Read.
            Assert.Throws<SystemObjectLockedException>(() => edit.CheckLocks(SecurityEnums.OperationTypes.READ));

            // Moving LockBegin back 61 minutes passes the default 60-minute timeout. Clear drops
            // the cached lock entities, so the next check reads the changed rows.
            TestDatabase.Context.CurrentSession.CreateSQLQuery("update SystemObjectLocks set LockBegin = LockBegin - interval '61 minutes'").ExecuteUpdate();
            TestDatabase.Context.CurrentSession.Clear();
            // After the timeout, the second user gets ObjectLockClameOvertakenException instead of
            // SystemObjectLockedException. The second user can then lock and pass the check.
            Assert.Throws<ObjectLockClameOvertakenException>(() => edit.CheckLocks(SecurityEnums.OperationTypes.WRITE));
            edit.LockObject();
            edit.CheckLocks(SecurityEnums.OperationTypes.WRITE);

            // After release and flush, no lock rows remain and the history holds two ended
            // entries.
            edit.ReleaseLocks();
            TestDatabase.Context.FlushSession();
            Assert.Equal(0, TestDatabase.Count("select count(*) from SystemObjectLocks"));
            Assert.Equal(2, TestDatabase.Count("select count(*) from SystemObjectLockHistory where LockEnd is not null"));

            SecurityDao.Login("first", "secret");
            edit.LockObject();
            // Releasing through LockManager by the item entity also removes the first user's new
            // lock, bringing the history to three rows.
            LockManager.GetInstance.ReleaseLocks(item, false);
            TestDatabase.Context.FlushSession();
            Assert.Equal(0, TestDatabase.Count("select count(*) from SystemObjectLocks"));
            Assert.Equal(3, TestDatabase.Count("select count(*) from SystemObjectLockHistory"));
        }

        [Fact]
        public void UpdateSystemObjectsDeletesTypesThatNoLongerExistWithTheirPermissions()
        {
            TestDatabase.Reset();
            // This type does not exist in the news assembly, yet it gets a system object and a
            // permission here.
            string goneName = "NewsWeb.Server.Data.News.Entity.NewsArchiveEntity, NewsWeb.Server.Data.News";
            SystemObjectsManager.GetInstance().AddNewSystemObjectsListInDatabase(new ArrayList { goneName }, SystemObjectsHelper.SYSTEM_OBJECT_TYPE_ENTITY);
            UserWithPermissions("reader", goneName, SecurityEnums.SystemOperations.Read);
            TestDatabase.NewSession();

            // The sync deletes the missing type together with its permission rows and keeps the
            // existing ones.
            SystemObjectsManager.GetInstance().UpdateSystemObjects();
            TestDatabase.NewSession();
            Assert.Null(SecurityDao.GetSystemObject(goneName));
            Assert.Equal(0, TestDatabase.Count("select count(*) from SystemPermissions"));
            Assert.NotNull(SecurityDao.GetSystemObject(NewsItemsName));
        }

        [Fact]
        public void ListingsAndActionPermissionsReturnWhatIsStored()
        {
            TestDatabase.Reset();
            // The reader is granted only VisibleInMenu and EnabledInNavigation on news items.
            SystemUsersEntity reader = UserWithPermissions("reader", NewsItemsName, SecurityEnums.SystemOperations.VisibleInMenu, SecurityEnums.SystemOperations.EnabledInNavigation);
            SystemUsersEntity admin = News.User("admin", "secret", "Admin", true);

            Assert.Equal(2, SecurityDao.GetUsers().Count);
            // Passing the reader's id returns only the admin, so the ids given are the users left
            // out.
            Assert.Equal("admin", ((SystemUsersEntity)SecurityDao.GetSystemUserList(new ArrayList { reader.Id }).Cast<object>().Single()).Username);
            Assert.Single(SecurityDao.GetSystemRoleList().Cast<SystemRolesEntity>());
            Assert.Equal("reader", ((SystemUsersInRolesEntity)SecurityDao.GetSystemUserInRoleList()[0]).SystemUser.Username);
            Assert.Equal("reader", SecurityDao.GetUsernameByEmail("reader@example.org"));
            Assert.Null(SecurityDao.GetUsernameByEmail("nobody@example.org"));
            Assert.Equal(admin.Id, SecurityDao.GetSystemUserEntity("admin").Id);
            Assert.Equal("admin", SecurityDao.GetSystemUserEntity(admin.Id).Username);
            // Lock type 0: Reset leaves news items without a lock type.
            Assert.Equal(0, SecurityDao.GetSystemObjectLockType(NewsItemsName));

            // One entry per entity system object, keyed by name (9 in all). For the reader, only
            // the stored operations are true.
            DictionaryMap<string, ActionPermissionsDTO> permissions = SecurityDao.GetCurrentUserActionPermissionList(SystemObjectsHelper.SYSTEM_OBJECT_TYPE_ENTITY, reader);
            Assert.Equal(9, permissions.Count);
            ActionPermissionsDTO newsItems = permissions[NewsItemsName];
            Assert.True(newsItems.OperationTypeVisibleInMenu);
            Assert.False(newsItems.OperationTypeEnabledInMenu);
            Assert.True(newsItems.OperationTypeEnabledInNavigation);
            Assert.False(newsItems.OperationTypeVisibleInNavigation);
            Assert.False(permissions[ReflectionManager.GetInstance().CreateClassPlusAssemblyName(typeof(NewsCategoriesEntity))].OperationTypeVisibleInMenu);
            // For the superuser, every flag is true without any permission rows.
            ActionPermissionsDTO forAdmin = SecurityDao.GetCurrentUserActionPermissionList(SystemObjectsHelper.SYSTEM_OBJECT_TYPE_ENTITY, admin)[NewsItemsName];
            Assert.True(forAdmin.OperationTypeEnabledInMenu && forAdmin.OperationTypeVisibleInNavigation);
        }

        [Fact]
        public void UserSettingsGiveDefaultsAndTheUsersOwnValues()
        {
            TestDatabase.Reset();
            SystemUsersEntity user = News.User("reader", "secret", "Reader");
            ISettingsDao settingsDao = AXServerFactory.GetInstance().CreateSettingsDao();
            // With no stored values of the user's own, the defaults 1000 and "en" are returned.
            UserSettings defaults = (UserSettings)settingsDao.GetUserSettings(typeof(UserSettings), user.Id);
            Assert.Equal(1000, defaults.DefaultMaxNumberOfRecordsToShowInGrid);
            Assert.Equal("en", defaults.DefaultLanguage);

            UserSettingValuesEntity language = new UserSettingValuesEntity();
            language.SystemUser = user;
            language.UserSetting = (UserSettingsEntity)AXServerFactory.GetInstance().CreateEntityDao().LoadEntityListWithCriteria(typeof(UserSettingsEntity), NHibernate.Criterion.Restrictions.Eq("Name", "DefaultLanguage"))[0];
            // The user's own value replaces this one setting while the others keep their defaults.
            language.SettingValue = "sr";
            AXServerFactory.GetInstance().CreateEntityDao().Save(language);
            UserSettings own = (UserSettings)settingsDao.GetUserSettings(typeof(UserSettings), user.Id);
            Assert.Equal("sr", own.DefaultLanguage);
            Assert.Equal(1000, own.DefaultMaxNumberOfRecordsToShowInGrid);

            // After the stored defaults are nulled and the session is cleared, the setting still
            // reads 1000.
            TestDatabase.Context.CurrentSession.CreateSQLQuery("update UserSettings set DefaultValue = null").ExecuteUpdate();
            TestDatabase.Context.CurrentSession.Clear();
            UserSettings unset = (UserSettings)settingsDao.GetUserSettings(typeof(UserSettings), user.Id);
            Assert.Equal(1000, unset.DefaultMaxNumberOfRecordsToShowInGrid);
        }
    }
}
