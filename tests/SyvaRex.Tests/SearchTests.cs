/*
 * Database-backed tests of LoadDataTransferObjectsResult. Arrange resets the database, saves two
 * categories and three items, and opens a new session so that searches read the saved rows. The
 * tests cover the plain search string, matched at the start or anywhere and joined by And or Or
 * over chosen DTO properties. They also cover the advanced search with a list of values per
 * property, DTO fields taken from related entities, and the result cap that the logged user's
 * setting imposes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NewsWeb.Server.Data.News.DTO;
using NewsWeb.Server.Data.News.Entity;
using SyvaRex.Server.Data;
using SyvaRex.Server.Data.Core.Dao;
using SyvaRex.Server.Data.Core.SearchFilter;
using SyvaRex.Server.Data.Security.Entity;
using Xunit;

namespace SyvaRex.Tests
{
    public class SearchTests
    {
        /// <summary>
        /// These properties of NewsItemsDTO are the fields the search contexts below match against.
        /// </summary>
        private static readonly PropertyInfo Title = typeof(NewsItemsDTO).GetProperty("Title");
        private static readonly PropertyInfo CategoryName = typeof(NewsItemsDTO).GetProperty("NewsCategoryName");

        /// <summary>
        /// Each access creates a new DAO from the factory.
        /// </summary>
        private static IEntityDao Dao
        {
            get { return AXServerFactory.GetInstance().CreateEntityDao(); }
        }

        private static void Arrange()
        {
            TestDatabase.Reset();
            NewsCategoriesEntity sport = News.Category("SPORT", "Sport");
            NewsCategoriesEntity economy = News.Category("ECO", "Economy");
            News.Item(sport, "Cup final");
            News.Item(sport, "Ski season opens");
            News.Item(economy, "Markets and the cup");
            TestDatabase.NewSession();
        }

        private static string[] Titles(FilterSearchResult result)
        {
            // Casts each result to NewsItemsDTO and keeps the returned order, so assertions check
            // both membership and sorting.
            return result.Results.Cast<NewsItemsDTO>().Select(dto => dto.Title).ToArray();
        }

        [Fact]
        public void NewsItemsAreListedWithTheirCategorySortedByTitle()
        {
            Arrange();
            // An empty string with no search properties returns all three items, ordered by title.
            FilterSearchResult result = Dao.LoadDataTransferObjectsResult(typeof(NewsItemsDTO), new SearchContext("", SearchStringLocation.AtStart, SearchOperator.Or, new List<PropertyInfo>()));
            Assert.Equal(new[] { "Cup final", "Markets and the cup", "Ski season opens" }, Titles(result));
            NewsItemsDTO first = (NewsItemsDTO)result.Results[0];
            Assert.Equal("Sport", first.NewsCategoryName);
            Assert.True(first.IsActive);
            Assert.Equal("Summary of Cup final", first.Summary);
            Assert.NotNull(first.Id);
            Assert.False(result.TooManyResults);
        }

        [Fact]
        public void SearchStringMatchesAtStartOrAnywhereJoinedByTheOperator()
        {
            Arrange();
            // "cup" at the start matches only "Cup final", regardless of case. Matching anywhere
            // also takes "Markets and the cup".
            Assert.Equal(new[] { "Cup final" }, Titles(Dao.LoadDataTransferObjectsResult(typeof(NewsItemsDTO),
                new SearchContext("cup", SearchStringLocation.AtStart, SearchOperator.Or, new List<PropertyInfo> { Title }))));
            Assert.Equal(new[] { "Cup final", "Markets and the cup" }, Titles(Dao.LoadDataTransferObjectsResult(typeof(NewsItemsDTO),
                new SearchContext("CUP", SearchStringLocation.AnyWhere, SearchOperator.Or, new List<PropertyInfo> { Title }))));
            // With And, "s" must start both the title and the category name, which leaves only the
            // Sport item "Ski season opens". With Or, "Cup final" also passes through its Sport
            // category, while the Economy item "Markets and the cup" fails both fields.
            Assert.Equal(new[] { "Ski season opens" }, Titles(Dao.LoadDataTransferObjectsResult(typeof(NewsItemsDTO),
                new SearchContext("s", SearchStringLocation.AtStart, SearchOperator.And, new List<PropertyInfo> { Title, CategoryName }))));
            Assert.Equal(new[] { "Cup final", "Ski season opens" }, Titles(Dao.LoadDataTransferObjectsResult(typeof(NewsItemsDTO),
                new SearchContext("s", SearchStringLocation.AtStart, SearchOperator.Or, new List<PropertyInfo> { Title, CategoryName }))));
        }

        [Fact]
        public void AdvancedSearchMatchesAnyValueOfEachProperty()
        {
            Arrange();
            Dictionary<PropertyInfo, object[]> values = new Dictionary<PropertyInfo, object[]>
            {
                { CategoryName, new object[] { "Sport", "Culture" } },
                { Title, new object[] { "Ski season opens", "Markets and the cup" } }
            };
            // Within one property, any listed value matches. With And across properties, only the
            // Sport item whose title is listed remains; with Or, the two Sport items plus "Markets
            // and the cup" give 3.
            Assert.Equal(new[] { "Ski season opens" }, Titles(Dao.LoadDataTransferObjectsResult(typeof(NewsItemsDTO), new AdvancedSearchContext(values, SearchOperator.And))));
            Assert.Equal(3, Dao.LoadDataTransferObjectsResult(typeof(NewsItemsDTO), new AdvancedSearchContext(values, SearchOperator.Or)).Results.Count);
        }

        [Fact]
        public void SubscriptionsCarryCategoryNameAndUserLastName()
        {
            TestDatabase.Reset();
            NewsSubscriptionsEntity subscription = new NewsSubscriptionsEntity();
            subscription.NewsCategory = News.Category("SPORT", "Sport");
            subscription.SystemUser = News.User("reader", "secret", "Reader");
            Dao.Save(subscription);
            TestDatabase.NewSession();

            // A null search string and a null property list still return every subscription. The
            // single row carries the category name and the user's last name from the linked
            // entities.
            NewsSubscriptionsDTO row = (NewsSubscriptionsDTO)Dao.LoadDataTransferObjectsResult(typeof(NewsSubscriptionsDTO),
                new SearchContext(null, SearchStringLocation.AtStart, SearchOperator.Or, null)).Results.Cast<object>().Single();
            Assert.Equal("Sport", row.NewsCategoryName);
            Assert.Equal("Reader", row.SystemUserLastName);
        }

        [Fact]
        public void ResultsAreCappedByTheLoggedUsersSetting()
        {
            Arrange();
            SystemUsersEntity user = News.User("reader", "secret", "Reader");
            UserSettingValuesEntity cap = new UserSettingValuesEntity();
            cap.SystemUser = user;
            // The user's own value for DefaultMaxNumberOfRecordsToShowInGrid is set to 2.
            cap.UserSetting = (UserSettingsEntity)Dao.LoadEntityListWithCriteria(typeof(UserSettingsEntity), NHibernate.Criterion.Restrictions.Eq("Name", "DefaultMaxNumberOfRecordsToShowInGrid"))[0];
            cap.SettingValue = "2";
            Dao.Save(cap);
            SearchContext all = new SearchContext("", SearchStringLocation.AtStart, SearchOperator.Or, new List<PropertyInfo>());

            // Before any login there is no logged user, so the cap does not apply and all three
            // items come back.
            Assert.False(Dao.LoadDataTransferObjectsResult(typeof(NewsItemsDTO), all).TooManyResults);
            AXServerFactory.GetInstance().CreateSecurityDao().Login("reader", "secret");
            // After login, the cap of 2 returns only the first two titles in sort order and sets
            // TooManyResults.
            FilterSearchResult capped = Dao.LoadDataTransferObjectsResult(typeof(NewsItemsDTO), all);
            Assert.True(capped.TooManyResults);
            Assert.Equal(new[] { "Cup final", "Markets and the cup" }, Titles(capped));
        }
    }
}
