/*
 * Tests the shared helpers in memory: DictionaryMap, the class-name and settings-default
 * reflection of ReflectionManager, Validator, the DateInterval stepping, the HashtableUtils keying
 * and grouping, and the comparison, exception, tree DTO and master-detail helpers. No test here
 * calls TestDatabase, and each one builds its own inputs, so they do not depend on one another or
 * on run order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NewsWeb.Server.Data.News.Entity;
using SyvaRex.NET.Common.Core.Collections;
using SyvaRex.NET.Common.Core.Reflection;
using SyvaRex.NET.Common.Core.ValueObjects;
using SyvaRex.Server.Data.Core.Components;
using SyvaRex.Server.Data.Core.DTO;
using SyvaRex.Server.Data.Core.Entity;
using SyvaRex.Server.Data.Core.Settings;
using SyvaRex.Server.Data.Core.Utils;
using SyvaRex.Server.Data.Core.Validation;
using SyvaRex.Server.Data.Security.Entity;
using SyvaRex.Server.Data.Settings;
using SyvaRex.Server.Data.SystemData.Exceptions;
using Xunit;

namespace SyvaRex.Tests
{
    public class CommonTests
    {
        [Fact]
        public void DictionaryMapGivesDefaultForMissingKeyAlsoThroughIDictionary()
        {
            DictionaryMap<string, string> map = new DictionaryMap<string, string>();
            map.Add("a", "1");
            // Put overwrites the value of a key that is already present, so the map ends up
            // holding "2". Add on that same key throws ArgumentException, as the last assertion
            // shows.
            map.Put("a", "2");
            Assert.Equal("2", map["a"]);
            // The cast reaches the IDictionary indexer. For a missing key it is expected to give
            // the default (null) instead of throwing KeyNotFoundException as Dictionary would.
            Assert.Null(((IDictionary<string, string>)map)["missing"]);
            Assert.Throws<ArgumentException>(() => map.Add("a", "3"));
        }

        [Fact]
        public void ClassPlusAssemblyNameResolvesBack()
        {
            ReflectionManager manager = ReflectionManager.GetInstance();
            // The name is the full type name, a comma and the assembly's simple name, with no
            // version or culture, as the expected string shows. ClassForName turns that same
            // string back into the Type.
            string name = manager.CreateClassPlusAssemblyName(typeof(NewsItemsEntity));
            Assert.Equal("NewsWeb.Server.Data.News.Entity.NewsItemsEntity, NewsWeb.Server.Data.News", name);
            Assert.Equal(typeof(NewsItemsEntity), manager.ClassForName(name));
            // An assembly that cannot be found yields null, not an exception.
            Assert.Null(manager.TypeFromAssembly("Gone.Type, Gone.Assembly"));
        }

        [Fact]
        public void PropertyNamesAndDefaultValuesGiveEachSettingsGroup()
        {
            // The walk starts at ApplicationSettings with an empty map and
            // IBaseApplicationSettings as the filter type. Each settings group reached gets its
            // own inner map from property name to default value.
            DictionaryMap<Type, DictionaryMap<string, string>> map = ReflectionManager.GetInstance().GetPropertyNamesAndDefaultValuesList(
                typeof(ApplicationSettings), new DictionaryMap<Type, DictionaryMap<string, string>>(), typeof(IBaseApplicationSettings));
            // Four groups: ApplicationSettings itself plus Security, SearchFilterSettings and
            // GenericTableFormSettings. Defaults come back as text, so booleans read "True" or
            // "False".
            Assert.Equal(4, map.Count);
            Assert.Equal("False", map[typeof(ApplicationSettings)]["DisableGenericEntityFormLayoutChanges"]);
            Assert.Equal("60", map[typeof(Security)]["LockTimeoutMinutes"]);
            Assert.Equal("True", map[typeof(Security)]["CheckPermissions"]);
            Assert.Equal("500", map[typeof(SearchFilterSettings)]["PanelWidth"]);
            Assert.Equal("True", map[typeof(GenericTableFormSettings)]["ShowIconsOnTabs"]);
        }

        [Fact]
        public void ValidatorReportsRequiredAndFieldLength()
        {
            // With Name unset and an 11-character Code, two messages come back, each starting with
            // its property name.
            NewsCategoriesEntity category = new NewsCategoriesEntity();
            category.Code = "ABCDEFGHIJK";
            var notification = Validator.ValidateObject(category);
            Assert.True(notification.HasMessages);
            Assert.Equal(2, notification.Messages.Count);
            Assert.Contains(notification.Messages, m => m.StartsWith("Name"));
            Assert.Contains(notification.Messages, m => m.StartsWith("Code"));

            // Ten characters pass where eleven failed, so the Code length limit this test relies
            // on is 10.
            category.Code = "ABCDEFGHIJ";
            category.Name = "News";
            Assert.False(Validator.ValidateObject(category).HasMessages);
        }

        [Fact]
        public void DateIntervalUtilsStepsMonthPeriods()
        {
            // A whole month runs from the first day at midnight to the last day's final
            // millisecond. FindNextInterval steps it to the whole following month even though the
            // lengths differ (29 days to 31), and FindPreviousInterval steps back a whole month.
            DateInterval february = new DateInterval(new DateTime(2024, 2, 1), new DateTime(2024, 2, 29, 23, 59, 59, 999));
            DateInterval march = DateIntervalUtils.FindNextInterval(february);
            Assert.Equal(new DateTime(2024, 3, 1), march.FromDate);
            Assert.Equal(new DateTime(2024, 3, 31, 23, 59, 59, 999), march.ToDate);

            DateInterval january = DateIntervalUtils.FindPreviousInterval(new DateInterval(new DateTime(2024, 2, 1), new DateTime(2024, 2, 29, 23, 59, 59, 999)));
            Assert.Equal(new DateTime(2024, 1, 1), january.FromDate);
            Assert.Equal(new DateTime(2024, 1, 31, 23, 59, 59, 999), january.ToDate);

            // An interval spanning a single day steps by one day instead of one month.
            DateInterval nextDay = DateIntervalUtils.FindNextInterval(new DateInterval(new DateTime(2024, 3, 5), new DateTime(2024, 3, 5, 23, 59, 59, 999)));
            Assert.Equal(new DateTime(2024, 3, 6, 23, 59, 59, 999), nextDay.ToDate);
            DateInterval previousDay = DateIntervalUtils.FindPreviousInterval(new DateInterval(new DateTime(2024, 3, 5), new DateTime(2024, 3, 5, 23, 59, 59, 999)));
            Assert.Equal(new DateTime(2024, 3, 4), previousDay.FromDate);

            // A null ToDate is an open end. It sorts before a bounded interval with the same
            // start.
            DateInterval openEnd = new DateInterval(new DateTime(2024, 3, 5), null);
            Assert.True(openEnd.CompareTo(new DateInterval(new DateTime(2024, 3, 5), new DateTime(2024, 3, 6))) < 0);
            // An interval with a null FromDate sorts before one that has a start.
            Assert.True(new DateInterval(null, new DateTime(2024, 3, 5)).CompareTo(openEnd) < 0);
        }

        [Fact]
        public void HashtableUtilsCutsNameKeyAtSemicolon()
        {
            SystemObjectsEntity systemObject = new SystemObjectsEntity();
            // The Name carries a type name followed by ";Parent". GetHashtable keys on the part
            // before the semicolon together with SystemObjectType, so the lookup with "A.Foo, Asm"
            // and 1 finds this same instance.
            systemObject.Name = "A.Foo, Asm;Parent";
            systemObject.SystemObjectType = 1;
            DictionaryMap<Pair<string, int>, object> map = HashtableUtils.GetHashtable(new ArrayList { systemObject }, "Name", "SystemObjectType");
            Assert.Same(systemObject, map[new Pair<string, int>("A.Foo, Asm", 1)]);
        }

        [Fact]
        public void StringUtilsTruncatesAtWordBoundary()
        {
            // "hello world" is longer than 8 characters, so it is cut back to the whole word
            // "hello" and "..." is added, giving exactly 8. A string that already fits comes back
            // unchanged.
            Assert.Equal("hello...", StringUtils.Truncate("hello world", 8));
            Assert.Equal("hello", StringUtils.Truncate("hello", 8));
        }

        [Fact]
        public void SettingsGroupToStringGivesLocalizedTitle()
        {
            // ToString gives the display title, not the type name: "Search filters" differs from
            // the type name SearchFilterSettings.
            Assert.Equal("Security", new Security().ToString());
            Assert.Equal("Search filters", new SearchFilterSettings().ToString());
        }

        [Fact]
        public void HelpersCompareAndGroupByValue()
        {
            // Two PairIdComponent values of (1,2) and one of (2,1) are grouped by Key1 and Key2.
            // The result is two groups, and the (1,2) group holds both equal values, so keys match
            // by value.
            ArrayList permissions = new ArrayList { new PairIdComponent(1, 2), new PairIdComponent(1, 2), new PairIdComponent(2, 1) };
            IDictionary groups = HashtableUtils.GetHashtableGroupedListByCompositeKeyTwoIntegers(permissions, "Key1", "Key2");
            Assert.Equal(2, groups.Count);
            Assert.Equal(2, ((IList)groups[new PairIdComponent(1, 2)]).Count);
            // Quad and triple components compare by value across all their keys, so a single
            // differing Key3 makes them unequal.
            Assert.Equal(new QuadIdComponent { Key1 = 1, Key2 = 2, Key3 = 3, Key4 = 4 }, new QuadIdComponent { Key1 = 1, Key2 = 2, Key3 = 3, Key4 = 4 });
            Assert.NotEqual(new TripleIdComponent { Key1 = 1, Key2 = 2, Key3 = 3 }, new TripleIdComponent { Key1 = 1, Key2 = 2, Key3 = 4 });

            // IsDifferent treats null and the empty string as equal, and null and a date as
            // different. It treats 1.0m and 1.00m as equal, and compares byte arrays by content
            // whether they are typed as object or as byte[].
            Assert.False(ObjectUtils.IsDifferent((string)null, ""));
            Assert.True(ObjectUtils.IsDifferent((DateTime?)null, DateTime.Today));
            Assert.False(ObjectUtils.IsDifferent((decimal?)1.0m, 1.00m));
            Assert.False(ObjectUtils.IsDifferent((object)new byte[] { 1, 2 }, (object)new byte[] { 1, 2 }));
            Assert.True(ObjectUtils.IsDifferent(new byte[] { 1, 2 }, new byte[] { 1, 3 }));
            Exception innermost = new InvalidOperationException("cause");
            // The helper follows InnerException down to the last link and returns that very
            // instance.
            Assert.Same(innermost, ExceptionHelper.GetInnermostException(new Exception("outer", new Exception("middle", innermost))));

            // TId joins the entity type and the id: "C" plus 5 gives "C5". TIdParent uses the
            // parent type with 0, since no parent id is given here.
            BaseTreeDTO node = new BaseTreeDTO(5, "Node");
            node.EntityType = "C";
            node.EntityParentType = "P";
            Assert.Equal("C5", node.TId);
            Assert.Equal("P0", node.TIdParent);
            MasterDetailContext<SystemUsersEntity> context = new MasterDetailContext<SystemUsersEntity>(new SystemUsersEntity());
            // A second Put under the same key replaces the earlier list, so Roles ends up empty.
            context.Put("Roles", new ArrayList { 1 });
            context.Put("Roles", new ArrayList());
            Assert.Empty(context.ManyToOneMap["Roles"]);
        }
    }
}
