using System;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.Server.Data.Core.DTO;


namespace NewsWeb.Server.Data.News.DTO
{

    /// <summary>
    /// Data transfer object (DTO) class for entity NewsItemsEntity.
    /// Inherit this class to provide top level optimization query.
    /// </summary>
    [Serializable]
    [RootEntityType(typeof(Entity.NewsItemsEntity))]
    public class NewsItemsDTO : GenericBaseDTO
    {
        /// <summary>
        /// Name of this DTO.
        /// </summary>
        public const string NewsItemsDTOName = "NewsItemsDTO";
        
        /// <summary>
        /// Name of the property for DatePosted.
        /// </summary>
        public const string DatePostedPropertyName = "DatePosted";
        
        /// <summary>
        /// Name of the property for Description.
        /// </summary>
        public const string DescriptionPropertyName = "Description";
        
        /// <summary>
        /// Name of the property for IsActive.
        /// </summary>
        public const string IsActivePropertyName = "IsActive";
        
        /// <summary>
        /// Name of the property for Summary.
        /// </summary>
        public const string SummaryPropertyName = "Summary";
        
        /// <summary>
        /// Name of the property for Title.
        /// </summary>
        public const string TitlePropertyName = "Title";
        
        /// <summary>
        /// Name of the property for NewsCategoryName.
        /// </summary>
        public const string NewsCategoryNamePropertyName = "NewsCategoryName";
        
        private System.DateTime _DatePosted;
        
        private string _Description;
        
        private bool _IsActive;
        
        private string _Summary;
        
        private string _Title;
        
        private string _NewsCategoryName;
        
        /// <summary>
        /// Default constructor. Define id, type and eventListenerId. Set final property values.
        /// </summary>
        public NewsItemsDTO(System.Int32 id, System.DateTime datePosted, string description, bool isActive, string summary, string title, string newsCategoryName)
        {
            // This constructor is the only one, so every field must be supplied; the parameter
            // order is alphabetical except NewsCategoryName last, not the display order.
            this.Id = id;
            _DatePosted = datePosted;
            _Description = description;
            _IsActive = isActive;
            _Summary = summary;
            _Title = title;
            // The category is carried flattened to its Name rather than as an entity, so a listing
            // needs no extra load of the category.
            _NewsCategoryName = newsCategoryName;
        }
        
        /// <summary>
        /// Name of the property for DatePosted.
        /// </summary>
        [RootPropertyName("DatePosted")]
        [Visible]
        [Sort(3)]
        public System.DateTime DatePosted
        {
            // DateTime is a value type, so an unset date reads as DateTime.MinValue, never null.
            get
            {
                return _DatePosted;
            }
            set
            {
                _DatePosted = value;
            }
        }
        
        /// <summary>
        /// Name of the property for Description.
        /// </summary>
        [RootPropertyName("Description")]
        [Visible]
        [Sort(5)]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
            }
        }
        
        /// <summary>
        /// Name of the property for IsActive.
        /// </summary>
        [RootPropertyName("IsActive")]
        [Visible]
        [Sort(2)]
        public bool IsActive
        {
            // Sort values here differ from the entity: IsActive is 2 here but 3 there, because the
            // category name takes slot 1 after Title.
            get
            {
                return _IsActive;
            }
            set
            {
                _IsActive = value;
            }
        }
        
        /// <summary>
        /// Name of the property for Summary.
        /// </summary>
        [RootPropertyName("Summary")]
        [Visible]
        [Sort(4)]
        public string Summary
        {
            get
            {
                return _Summary;
            }
            set
            {
                _Summary = value;
            }
        }
        
        /// <summary>
        /// Name of the property for Title.
        /// </summary>
        [RootPropertyName("Title")]
        [Visible]
        [Sort(0)]
        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                _Title = value;
            }
        }
        
        /// <summary>
        /// Name of the property for NewsCategoryName.
        /// </summary>
        [RootPropertyName("NewsCategory")]
        [ManyToOneProperty("Name")]
        [Visible]
        [Sort(1)]
        public string NewsCategoryName
        {
            // RootPropertyName points at the NewsCategory entity property and ManyToOneProperty
            // selects its Name, so this string is read from the related category.
            get
            {
                return _NewsCategoryName;
            }
            set
            {
                _NewsCategoryName = value;
            }
        }
    }
}
