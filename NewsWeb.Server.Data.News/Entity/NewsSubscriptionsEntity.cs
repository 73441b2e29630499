using System;
using System.Xml.Serialization;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.NET.Common.Attributes.Validation;
using SyvaRex.Server.Data.Core.Entity;
using SyvaRex.Server.Data.Security.Entity;


namespace NewsWeb.Server.Data.News.Entity
{
    /// <summary>
    /// Entity for NewsSubscriptions.
    /// </summary>
    [Serializable]
    [PrimaryKeyType(typeof(Int32))]
    [Default("Id")]
    public class NewsSubscriptionsEntity : GenericBaseEntity
    {
        /// <summary>
        /// Name of this Entity. Use in security system.
        /// </summary>
        public const string NewsSubscriptionsEntityName = "NewsSubscriptionsEntity";
        
        /// <summary>
        /// Defines a property name for NewsCategory
        /// </summary>
        public const string NewsCategoryProperty = "NewsCategory";
        
        /// <summary>
        /// Defines a property name for SystemUser
        /// </summary>
        public const string SystemUserProperty = "SystemUser";
        
        /// <summary>
        /// Protected reference for NewsCategory.
        /// </summary>
        private NewsCategoriesEntity _NewsCategory;
        
        /// <summary>
        /// Protected reference for SystemUser.
        /// </summary>
        private SystemUsersEntity _SystemUser;
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        public NewsSubscriptionsEntity()
        {
        }
        
        /// <summary>
        /// NewsCategory
        /// </summary>
        [ManyToOneProperty("Name")]
        [Required()]
        [Sort(0)]
        [Visible()]
        public virtual NewsCategoriesEntity NewsCategory
        {
            // Required is a validation rule only: this getter returns null until a category is
            // assigned, so callers must not assume a value on a new, unsaved subscription.
            get
            {
                return _NewsCategory;
            }
            set
            {
                // The setter accepts null and does not add this subscription to the category's
                // NewsSubscriptionsSet2; keeping both sides in step is left to the caller.
                _NewsCategory = value;
            }
        }
        
        /// <summary>
        /// SystemUser
        /// </summary>
        [ManyToOneProperty("LastName")]
        [Required()]
        [Visible()]
        public virtual SystemUsersEntity SystemUser
        {
            // Subscriptions are shown by the user's LastName, so two users sharing a last name
            // look alike in listings.
            get
            {
                return _SystemUser;
            }
            set
            {
                // Like NewsCategory, this keeps no back reference and does no validation on
                // assignment.
                _SystemUser = value;
            }
        }
    }
}
