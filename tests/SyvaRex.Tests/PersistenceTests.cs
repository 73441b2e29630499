/*
 * Database-backed tests of the startup sync of system objects and settings, of settings reads and
 * of entity persistence; each test first calls TestDatabase.Reset. They check the rows the sync
 * wrote and that running it again changes no counts. They also check that
 * NcServerApplication.Settings follows the stored values and falls back to the declared defaults
 * when those are null. The last test takes news entities through save, load, update, list and
 * delete, with a new session between steps. The four settings classes at the top share one
 * property name, so the sync can be checked against clashing names.
 */
using System;
using System.Collections;
using System.ComponentModel;
using NewsWeb.Server.Data.News.Entity;
using SyvaRex.NET.Common.Core.Reflection;
using SyvaRex.Server.Data;
using SyvaRex.Server.Data.Core.Dao;
using SyvaRex.Server.Data.Core.Settings;
using SyvaRex.Server.Data.Security.Entity;
using SyvaRex.Server.Data.Security.Permissions;
using SyvaRex.Server.Data.Security.Settings;
using SyvaRex.Server.Data.Settings;
using Xunit;

namespace SyvaRex.Tests
{
    /// <summary>
    /// Application and user settings groups whose settings share one name.
    /// </summary>
    public class FirstLayoutSettings : BaseApplicationSettings
    {
        /// <summary>
        /// Both application groups declare Width with different defaults. A sync that keyed
        /// settings by name alone would merge them.
        /// </summary>
        [DefaultValue(1)]
        public int Width { get; set; }
    }

    public class SecondLayoutSettings : BaseApplicationSettings
    {
        [DefaultValue(2)]
        public int Width { get; set; }
    }

    /// <summary>
    /// These are the user-side counterparts, giving the same name clash among user settings groups.
    /// </summary>
    public class FirstViewSettings : BaseUserSettings
    {
        [DefaultValue(1)]
        public int Width { get; set; }
    }

    public class SecondViewSettings : BaseUserSettings
    {
        [DefaultValue(2)]
        public int Width { get; set; }
    }

    public class PersistenceTests
    {
        [Fact]
        public void UpdateSystemObjectsStoresEachEntityTypeOnce()
        {
            TestDatabase.Reset();
            // Three entity types of the news assembly are registered. SystemUsersEntity is
            // registered with type 0, and ClientSessionsEntity is not registered at all.
            Assert.Equal(3, TestDatabase.Count("select count(*) from SystemObjects where Name like '%, NewsWeb.Server.Data.News'"));
            Assert.Equal(1, TestDatabase.Count("select count(*) from SystemObjects where Name = 'SyvaRex.Server.Data.Security.Entity.SystemUsersEntity, SyvaRex.Server.Data' and SystemObjectType = 0"));
            Assert.Equal(0, TestDatabase.Count("select count(*) from SystemObjects where Name like 'SyvaRex.Server.Data.Security.Entity.ClientSessionsEntity,%'"));
            long stored = TestDatabase.Count("select count(*) from SystemObjects");

            // Running the sync a second time must leave the row count unchanged.
            SystemObjectsManager.GetInstance().UpdateSystemObjects();
            Assert.Equal(stored, TestDatabase.Count("select count(*) from SystemObjects"));
        }

        [Fact]
        public void UpdateSettingsStoresGroupsAndDefaultsOnce()
        {
            TestDatabase.Reset();
            // The Security group's LockTimeoutMinutes is stored as "60", the same default
            // CommonTests reads by reflection.
            Assert.Equal("60", Value("select s.SettingValue from ApplicationSettings s join ApplicationSettingGroups g on g.Id = s.IdApplicationSettingGroup where g.Name = 'SyvaRex.Server.Data.Settings.Security, SyvaRex.Server.Data' and s.Name = 'LockTimeoutMinutes'"));
            Assert.Equal("500", Value("select SettingValue from ApplicationSettings where Name = 'PanelWidth'"));
            Assert.Equal("1000", Value("select DefaultValue from UserSettings where Name = 'DefaultMaxNumberOfRecordsToShowInGrid'"));
            long[] counts = Counts();
            // The counts follow Counts(): 4 application groups with 9 settings, then 1 user group
            // with 5 settings.
            Assert.Equal(new long[] { 4, 9, 1, 5 }, counts);

            SettingsManager.GetInstance().UpdateApplicationSettings();
            SettingsManager.GetInstance().UpdateUserSettings();
            Assert.Equal(counts, Counts());
        }

        [Fact]
        public void SettingsSyncKeepsRepeatedNamesApartAndDropsGroupsNoLongerConfigured()
        {
            TestDatabase.Reset();
            // The loop runs twice to show that the second pass adds nothing. Passing only the two
            // test groups per side removes the groups that Reset had stored, leaving 2 groups with
            // one Width each on both sides.
            for (int run = 0; run < 2; run++)
            {
                SettingsManager.GetInstance().AddNewAndDeleteNonExistentApplicationSettings(Classes(typeof(FirstLayoutSettings), typeof(SecondLayoutSettings)));
                SettingsManager.GetInstance().AddNewAndDeleteNonExistentUserSettings(Classes(typeof(FirstViewSettings), typeof(SecondViewSettings)));
            }
            Assert.Equal(new long[] { 2, 2, 2, 2 }, Counts());
        }

        [Fact]
        public void SettingsAreReadFromTheStoredValues()
        {
            TestDatabase.Reset();
            // These values come from the rows that Reset stored.
            Assert.Equal(60, NcServerApplication.Settings.Security.LockTimeoutMinutes);
            Assert.True(NcServerApplication.Settings.Security.CheckPermissions);
            Assert.Equal(180f, NcServerApplication.Settings.SearchFilterSettings.LabelColumnWidth);

            IEntityDao dao = AXServerFactory.GetInstance().CreateEntityDao();
            // The test changes PanelWidth in the database, flushes, and opens a new session.
            // Setting Settings to null then makes the next read load the new value, 640.
            ApplicationSettingsEntity panelWidth = (ApplicationSettingsEntity)dao.LoadEntityListWithCriteria(typeof(ApplicationSettingsEntity), NHibernate.Criterion.Restrictions.Eq("Name", "PanelWidth"))[0];
            panelWidth.SettingValue = "640";
            TestDatabase.Context.FlushSession();
            TestDatabase.NewSession();
            NcServerApplication.Settings = null;
            Assert.Equal(640, NcServerApplication.Settings.SearchFilterSettings.PanelWidth);

            // With every stored value nulled, each setting falls back to its declared default: 60,
            // 25, 500, three trues and 180.
            TestDatabase.Context.CurrentSession.CreateSQLQuery("update ApplicationSettings set SettingValue = null").ExecuteUpdate();
            TestDatabase.NewSession();
            NcServerApplication.Settings = null;
            ApplicationSettings unset = NcServerApplication.Settings;
            Assert.True(unset.Security.CheckPermissions && unset.Security.LockingEnabled && unset.GenericTableFormSettings.ShowIconsOnTabs);
            Assert.Equal(new[] { 60, 25, 500 }, new[] { unset.Security.LockTimeoutMinutes, unset.SearchFilterSettings.LabelLength, unset.SearchFilterSettings.PanelWidth });
            Assert.Equal(180f, unset.SearchFilterSettings.LabelColumnWidth);
            // ShouldSerializeValue returning false shows that LabelColumnWidth equals its default.
            Assert.False(TypeDescriptor.GetProperties(unset.SearchFilterSettings)["LabelColumnWidth"].ShouldSerializeValue(unset.SearchFilterSettings));
        }

        [Fact]
        public void NewsEntitiesAreSavedLoadedUpdatedListedAndDeleted()
        {
            TestDatabase.Reset();
            IEntityDao dao = AXServerFactory.GetInstance().CreateEntityDao();
            // Each write runs in a transaction and is followed by a new session, so the later
            // loads read from the database and not from the first session's cache.
            TestDatabase.Context.BeginTransaction();
            NewsCategoriesEntity category = News.Category("SPORT", "Sport");
            NewsItemsEntity item = News.Item(category, "Cup final");
            TestDatabase.Context.CommitTransaction();
            TestDatabase.NewSession();

            // Load accepts the id as a string here and as the raw Id further down.
            NewsItemsEntity loaded = (NewsItemsEntity)dao.Load(typeof(NewsItemsEntity), item.Id.ToString());
            Assert.Equal("Sport", loaded.NewsCategory.Name);
            loaded.Title = "Cup final report";
            TestDatabase.Context.BeginTransaction();
            dao.Update(loaded);
            TestDatabase.Context.CommitTransaction();
            TestDatabase.NewSession();

            IList found = dao.LoadEntityListWithCriteria(typeof(NewsItemsEntity), NHibernate.Criterion.Restrictions.Eq("Title", "Cup final report"));
            Assert.Single(found);
            // The category's NewsItemsSet1 collection holds the one item saved under it.
            Assert.Single(((NewsCategoriesEntity)dao.Load(typeof(NewsCategoriesEntity), category.Id)).NewsItemsSet1);

            TestDatabase.Context.BeginTransaction();
            dao.DeleteById(typeof(NewsItemsEntity), item.Id);
            TestDatabase.Context.CommitTransaction();
            Assert.Empty(dao.LoadEntityList(typeof(NewsItemsEntity), true));
        }

        /// <summary>
        /// Runs raw SQL on the current session and casts the single value to string.
        /// </summary>
        private static string Value(string sql)
        {
            return (string)TestDatabase.Context.CurrentSession.CreateSQLQuery(sql).UniqueResult();
        }

        /// <summary>
        /// Builds the table of class-plus-assembly names that the settings sync takes, with an
        /// empty string as each value.
        /// </summary>
        private static Hashtable Classes(params Type[] types)
        {
            Hashtable classes = new Hashtable();
            foreach (Type type in types)
                classes.Add(ReflectionManager.GetInstance().CreateClassPlusAssemblyName(type), "");
            return classes;
        }

        /// <summary>
        /// Row counts of the application and user settings tables in a fixed order, which the
        /// assertions compare as arrays.
        /// </summary>
        private static long[] Counts()
        {
            return TestDatabase.Counts("ApplicationSettingGroups", "ApplicationSettings", "UserSettingGroups", "UserSettings");
        }
    }
}
