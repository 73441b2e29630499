using System;
using System.Collections;
using System.Linq;
using NewsWeb.Server.Data.News.Entity;
using SyvaRex.Server.Data;
using SyvaRex.Server.Data.Core.Dao;
using SyvaRex.Server.Data.Security.Entity;
using SyvaRex.Server.Data.Security.Permissions;
using SyvaRex.Server.Data.Security.Settings;
using Xunit;

namespace SyvaRex.Tests
{
    public class PersistenceTests
    {
        [Fact]
        public void UpdateSystemObjectsStoresEachEntityTypeOnce()
        {
            TestDatabase.Reset();
            Assert.Equal(3, TestDatabase.Count("select count(*) from SystemObjects where Name like '%, NewsWeb.Server.Data.News'"));
            Assert.Equal(1, TestDatabase.Count("select count(*) from SystemObjects where Name = 'SyvaRex.Server.Data.Security.Entity.SystemUsersEntity, SyvaRex.Server.Data' and SystemObjectType = 0"));
            Assert.Equal(0, TestDatabase.Count("select count(*) from SystemObjects where Name like 'SyvaRex.Server.Data.Security.Entity.ClientSessionsEntity,%'"));
            long stored = TestDatabase.Count("select count(*) from SystemObjects");

            SystemObjectsManager.GetInstance().UpdateSystemObjects();
            Assert.Equal(stored, TestDatabase.Count("select count(*) from SystemObjects"));
        }

        [Fact]
        public void UpdateSettingsStoresGroupsAndDefaultsOnce()
        {
            TestDatabase.Reset();
            Assert.Equal("60", Value("select s.SettingValue from ApplicationSettings s join ApplicationSettingGroups g on g.Id = s.IdApplicationSettingGroup where g.Name = 'SyvaRex.Server.Data.Settings.Security, SyvaRex.Server.Data' and s.Name = 'LockTimeoutMinutes'"));
            Assert.Equal("500", Value("select SettingValue from ApplicationSettings where Name = 'PanelWidth'"));
            Assert.Equal("1000", Value("select DefaultValue from UserSettings where Name = 'DefaultMaxNumberOfRecordsToShowInGrid'"));
            long[] counts = Counts();
            Assert.Equal(new long[] { 4, 9, 1, 5 }, counts);

            SettingsManager.GetInstance().UpdateApplicationSettings();
            SettingsManager.GetInstance().UpdateUserSettings();
            Assert.Equal(counts, Counts());
        }

        [Fact]
        public void SettingsAreReadFromTheStoredValues()
        {
            TestDatabase.Reset();
            Assert.Equal(60, NcServerApplication.Settings.Security.LockTimeoutMinutes);
            Assert.True(NcServerApplication.Settings.Security.CheckPermissions);
            Assert.Equal(180f, NcServerApplication.Settings.SearchFilterSettings.LabelColumnWidth);

            IEntityDao dao = AXServerFactory.GetInstance().CreateEntityDao();
            ApplicationSettingsEntity panelWidth = (ApplicationSettingsEntity)dao.LoadEntityListWithCriteria(typeof(ApplicationSettingsEntity), NHibernate.Criterion.Restrictions.Eq("Name", "PanelWidth"))[0];
            panelWidth.SettingValue = "640";
            TestDatabase.Context.FlushSession();
            TestDatabase.NewSession();
            NcServerApplication.Settings = null;
            Assert.Equal(640, NcServerApplication.Settings.SearchFilterSettings.PanelWidth);
        }

        [Fact]
        public void NewsEntitiesAreSavedLoadedUpdatedListedAndDeleted()
        {
            TestDatabase.Reset();
            IEntityDao dao = AXServerFactory.GetInstance().CreateEntityDao();
            TestDatabase.Context.BeginTransaction();
            NewsCategoriesEntity category = News.Category("SPORT", "Sport");
            NewsItemsEntity item = News.Item(category, "Cup final");
            TestDatabase.Context.CommitTransaction();
            TestDatabase.NewSession();

            NewsItemsEntity loaded = (NewsItemsEntity)dao.Load(typeof(NewsItemsEntity), item.Id.ToString());
            Assert.Equal("Sport", loaded.NewsCategory.Name);
            loaded.Title = "Cup final report";
            TestDatabase.Context.BeginTransaction();
            dao.Update(loaded);
            TestDatabase.Context.CommitTransaction();
            TestDatabase.NewSession();

            IList found = dao.LoadEntityListWithCriteria(typeof(NewsItemsEntity), NHibernate.Criterion.Restrictions.Eq("Title", "Cup final report"));
            Assert.Single(found);
            Assert.Single(((NewsCategoriesEntity)dao.Load(typeof(NewsCategoriesEntity), category.Id)).NewsItemsSet1);

            TestDatabase.Context.BeginTransaction();
            dao.DeleteById(typeof(NewsItemsEntity), item.Id);
            TestDatabase.Context.CommitTransaction();
            Assert.Empty(dao.LoadEntityList(typeof(NewsItemsEntity), true));
        }

        private static string Value(string sql)
        {
            return (string)TestDatabase.Context.CurrentSession.CreateSQLQuery(sql).UniqueResult();
        }

        private static long[] Counts()
        {
            return new[] { "ApplicationSettingGroups", "ApplicationSettings", "UserSettingGroups", "UserSettings" }
                .Select(table => TestDatabase.Count("select count(*) from " + table)).ToArray();
        }
    }
}
