using System;
using System.ComponentModel;
using System.Xml.Serialization;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.NET.Common.Attributes.Validation;
using SyvaRex.Server.Data.Core.Entity;


namespace NewsWeb.Server.Data.News.Entity
{
    /// <summary>
    /// Entity for NewsItems.
    /// </summary>
    [Serializable]
    [PrimaryKeyType(typeof(Int32))]
    [Default("Title")]
    public class NewsItemsEntity : GenericBaseEntity
    {
        /// <summary>
        /// Name of this Entity. Use in security system.
        /// </summary>
        public const string NewsItemsEntityName = "NewsItemsEntity";
        
        /// <summary>
        /// Defines a property name for DatePosted
        /// </summary>
        public const string DatePostedProperty = "DatePosted";
        
        /// <summary>
        /// Defines a property name for Description
        /// </summary>
        public const string DescriptionProperty = "Description";
        
        /// <summary>
        /// Defines a property name for IsActive
        /// </summary>
        public const string IsActiveProperty = "IsActive";
        
        /// <summary>
        /// Defines a property name for NewsCategory
        /// </summary>
        public const string NewsCategoryProperty = "NewsCategory";
        
        /// <summary>
        /// Defines a property name for Summary
        /// </summary>
        public const string SummaryProperty = "Summary";
        
        /// <summary>
        /// Defines a property name for Title
        /// </summary>
        public const string TitleProperty = "Title";
        
        /// <summary>
        /// Protected reference for DatePosted.
        /// </summary>
        private System.DateTime _DatePosted;
        
        /// <summary>
        /// Protected reference for Description.
        /// </summary>
        private string _Description;
        
        /// <summary>
        /// Protected reference for IsActive.
        /// </summary>
        private bool _IsActive;
        
        /// <summary>
        /// Protected reference for NewsCategory.
        /// </summary>
        private NewsCategoriesEntity _NewsCategory;
        
        /// <summary>
        /// Protected reference for Summary.
        /// </summary>
        private string _Summary;
        
        /// <summary>
        /// Protected reference for Title.
        /// </summary>
        private string _Title;
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        public NewsItemsEntity()
        {
        }
        
        /// <summary>
        /// DatePosted
        /// </summary>
        [FieldLength(16)]
        [Required()]
        [Visible()]
        [Sort(4)]
        public virtual System.DateTime DatePosted
        {
            // FieldLength(16) on a DateTime describes storage width for the framework, not a
            // character count of the value.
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
        /// Description
        /// </summary>
        [FieldLength(2147483647)]
        [Required()]
        [Visible()]
        [Sort(5)]
        public virtual string Description
        {
            // FieldLength(2147483647) is int.MaxValue, meaning no practical length limit; Summary
            // uses the same value.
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
        /// IsActive
        /// </summary>
        [FieldLength(2)]
        [Required()]
        [Visible()]
        [Sort(3)]
        public virtual bool IsActive
        {
            // A bool cannot be null, so Required is always met; a new entity starts as false, i.e.
            // inactive.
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
        /// NewsCategory
        /// </summary>
        [ManyToOneProperty("Name")]
        [Required()]
        [Visible()]
        [Sort(2)]
        public virtual NewsCategoriesEntity NewsCategory
        {
            // Setting the category here does not add the item to the category's NewsItemsSet1;
            // both sides must be updated by the caller if the set is read.
            get
            {
                return _NewsCategory;
            }
            set
            {
                _NewsCategory = value;
            }
        }
        
        /// <summary>
        /// Summary
        /// </summary>
        [FieldLength(2147483647)]
        [Required()]
        [Visible()]
        [Sort(1)]
        public virtual string Summary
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
        /// Title
        /// </summary>
        [FieldLength(400)]
        [Required()]
        [Visible()]
        [Sort(0)]
        public virtual string Title
        {
            // Title is the Default display property, limited to 400 characters and sorted first.
            get
            {
                return _Title;
            }
            set
            {
                _Title = value;
            }
        }
    }
}
