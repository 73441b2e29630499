using System;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.Server.Data.Core.DTO;


namespace NewsWeb.Server.Data.News.DTO
{

    /// <summary>
    /// Data transfer object (DTO) class for entity NewsSubscriptionsEntity.
    /// Inherit this class to provide top level optimization query.
    /// </summary>
    [Serializable]
    [RootEntityType(typeof(Entity.NewsSubscriptionsEntity))]
    public class NewsSubscriptionsDTO : GenericBaseDTO
    {
        /// <summary>
        /// Name of this DTO.
        /// </summary>
        public const string NewsSubscriptionsDTOName = "NewsSubscriptionsDTO";
        
        /// <summary>
        /// Name of the property for NewsCategoryName.
        /// </summary>
        public const string NewsCategoryNamePropertyName = "NewsCategoryName";
        
        /// <summary>
        /// Name of the property for SystemUserLastName.
        /// </summary>
        public const string SystemUserLastNamePropertyName = "SystemUserLastName";
        
        private string _NewsCategoryName;
        
        private string _SystemUserLastName;
        
        /// <summary>
        /// Default constructor. Define id, type and eventListenerId. Set final property values.
        /// </summary>
        public NewsSubscriptionsDTO(System.Int32 id, string newsCategoryName, string systemUserLastName)
        {
            this.Id = id;
            _NewsCategoryName = newsCategoryName;
            _SystemUserLastName = systemUserLastName;
        }
        
        /// <summary>
        /// Name of the property for NewsCategoryName.
        /// </summary>
        [RootPropertyName("NewsCategory")]
        [ManyToOneProperty("Name")]
        [Visible]
        [Sort(0)]
        public string NewsCategoryName
        {
            // Mapped through NewsCategory.Name, the same path the entity's ManyToOneProperty uses
            // for display.
            get
            {
                return _NewsCategoryName;
            }
            set
            {
                _NewsCategoryName = value;
            }
        }
        
        /// <summary>
        /// Name of the property for SystemUserLastName.
        /// </summary>
        [RootPropertyName("SystemUser")]
        [ManyToOneProperty("LastName")]
        [Visible]
        public string SystemUserLastName
        {
            // Mapped through SystemUser.LastName; it has no Sort attribute, unlike
            // NewsCategoryName with Sort(0).
            get
            {
                return _SystemUserLastName;
            }
            set
            {
                _SystemUserLastName = value;
            }
        }
    }
}
