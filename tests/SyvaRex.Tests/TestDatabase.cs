/*
 * Shared helper that every test uses against the one test database, which is why parallel test
 * runs are turned off. Reset truncates every listed table, then runs the system object and
 * settings update methods, so the data matches what a server start stores. Each read of Context
 * asks the factory for a request context, and NewSession closes its session and clears the
 * logged-in client. Count and Counts run scalar SQL through the current session.
 */
using System.Linq;
using SyvaRex.Server.Data;
using SyvaRex.Server.Data.Core.Request;
using SyvaRex.Server.Data.Security.Permissions;
using SyvaRex.Server.Data.Security.Settings;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyvaRex.Tests
{
    /// <summary>
    /// The test database (App.config), emptied and brought to the state the server's start leaves.
    /// </summary>
    public static class TestDatabase
    {
        /// <summary>
        /// Passed to TRUNCATE with RESTART IDENTITY CASCADE, so all these tables are emptied
        /// together and their ids start again at 1.
        /// </summary>
        public const string Tables = "SystemObjectLockHistory, SystemObjectLocks, ClientSessions, SystemPermissions, SystemUsersInRoles, " +
            "UserSettingValues, UserSettings, UserSettingGroups, ApplicationSettings, ApplicationSettingGroups, NewsSubscriptions, " +
            "NewsItems, NewsCategories, SystemUsers, SystemRoles, SystemObjects";

        public static IRequestContext Context
        {
            get { return AXServerFactory.GetInstance().CreateRequestContext(); }
        }

        public static void Reset()
        {
            // Registers the factory before Context is first used.
            AXServerFactory.Register();
            NewSession();
            Context.CurrentSession.CreateSQLQuery("TRUNCATE " + Tables + " RESTART IDENTITY CASCADE").ExecuteUpdate();
            SystemObjectsManager.GetInstance().UpdateSystemObjects();
            SettingsManager.GetInstance().UpdateApplicationSettings();
            SettingsManager.GetInstance().UpdateUserSettings();
            NcServerApplication.Settings = null;
            // Later work starts on a new session, not the one that ran the truncate and updates.
            NewSession();
        }

        /// <summary>
        /// A new session of the current request context, with nobody logged in.
        /// </summary>
        public static void NewSession()
        {
            Context.CloseSession();
            Context.ClientSessionContext = null;
        }

        public static long Count(string sql)
        {
            // UniqueResult returns an object, so it is converted to produce a long.
            return System.Convert.ToInt64(Context.CurrentSession.CreateSQLQuery(sql).UniqueResult());
        }

        public static long[] Counts(params string[] tables)
        {
            // Each table name goes straight into the SQL text, in the same order as the arguments.
            return tables.Select(table => Count("select count(*) from " + table)).ToArray();
        }
    }
}
