/*
 * Builds and saves single test rows (news categories, news items and system users) through a new
 * entity DAO from AXServerFactory on each call. Each method returns the saved entity, so tests can
 * link rows together or read the Id it received.
 */
using System;
using NewsWeb.Server.Data.News.Entity;
using SyvaRex.Server.Data;
using SyvaRex.Server.Data.Security.Entity;

namespace SyvaRex.Tests
{
    /// <summary>
    /// Saves test rows through the entity DAO.
    /// </summary>
    public static class News
    {
        public static NewsCategoriesEntity Category(string code, string name)
        {
            NewsCategoriesEntity category = new NewsCategoriesEntity();
            category.Code = code;
            category.Name = name;
            AXServerFactory.GetInstance().CreateEntityDao().Save(category);
            return category;
        }

        public static NewsItemsEntity Item(NewsCategoriesEntity category, string title)
        {
            NewsItemsEntity item = new NewsItemsEntity();
            item.NewsCategory = category;
            item.Title = title;
            // Summary and Description are derived from the title, which is what SearchTests checks
            // against.
            item.Summary = "Summary of " + title;
            item.Description = "Description of " + title;
            item.DatePosted = new DateTime(2026, 12, 1);
            item.IsActive = true;
            AXServerFactory.GetInstance().CreateEntityDao().Save(item);
            return item;
        }

        /// <summary>
        /// authenticationType defaults to 0. SecurityTests passes the Windows value for the user it
        /// logs in over a trusted connection.
        /// </summary>
        public static SystemUsersEntity User(string username, string password, string lastName, bool isSuperuser = false, int authenticationType = 0)
        {
            SystemUsersEntity user = new SystemUsersEntity();
            user.Username = username;
            user.Password = password;
            user.FirstName = "First " + username;
            user.LastName = lastName;
            // The email is built from the username, which is what the GetUsernameByEmail test
            // looks up.
            user.Email = username + "@example.org";
            user.IsSuperuser = isSuperuser;
            user.AuthenticationType = authenticationType;
            AXServerFactory.GetInstance().CreateEntityDao().Save(user);
            return user;
        }
    }
}
