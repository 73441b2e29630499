using System;
using System.Xml.Serialization;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.NET.Common.Attributes.Validation;
using SyvaRex.Server.Data.Core.Entity;


namespace NewsWeb.Server.Data.News.Entity
{
    /// <summary>
    /// Entity for NewsCategories.
    /// </summary>
    [Serializable]
    [PrimaryKeyType(typeof(Int32))]
    [Default("Name")]
    public class NewsCategoriesEntity : GenericBaseEntity
    {
        /// <summary>
        /// Name of this Entity. Use in security system.
        /// </summary>
        public const string NewsCategoriesEntityName = "NewsCategoriesEntity";
        
        /// <summary>
        /// Defines a property name for Code
        /// </summary>
        public const string CodeProperty = "Code";
        
        /// <summary>
        /// Defines a property name for Name
        /// </summary>
        public const string NameProperty = "Name";
        
        /// <summary>
        /// Defines a property name for NewsItemsSet1
        /// </summary>
        public const string NewsItemsSet1Property = "NewsItemsSet1";
        
        /// <summary>
        /// Defines a property name for NewsSubscriptionsSet2
        /// </summary>
        public const string NewsSubscriptionsSet2Property = "NewsSubscriptionsSet2";
        
        /// <summary>
        /// Protected reference for Code.
        /// </summary>
        private string _Code;
        
        /// <summary>
        /// Protected reference for Name.
        /// </summary>
        private string _Name;
        
        /// <summary>
        /// Protected reference for NewsItemsSet1.
        /// </summary>
        private readonly Iesi.Collections.ISet _NewsItemsSet1 = new Iesi.Collections.HashedSet();
        
        /// <summary>
        /// Protected reference for NewsSubscriptionsSet2.
        /// </summary>
        private readonly Iesi.Collections.ISet _NewsSubscriptionsSet2 = new Iesi.Collections.HashedSet();
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        public NewsCategoriesEntity()
        {
        }
        
        /// <summary>
        /// Code
        /// </summary>
        [FieldLength(10)]
        [Required()]
        [Visible()]
        [Sort(0)]
        public virtual string Code
        {
            // Code is limited to 10 characters and Name to 100; Name is the Default display
            // property and the value other entities show for a category.
            get
            {
                return _Code;
            }
            set
            {
                _Code = value;
            }
        }
        
        /// <summary>
        /// Name
        /// </summary>
        [FieldLength(100)]
        [Required()]
        [Visible()]
        [Sort(1)]
        public virtual string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
        
        /// <summary>
        /// NewsItemsSet1
        /// </summary>
        [FieldLength(0)]
        public virtual Iesi.Collections.ISet NewsItemsSet1
        {
            // Read-only and created once, so the set is never null and can only be changed in
            // place, never replaced; an item holds no duplicates of the same object.
            get
            {
                return _NewsItemsSet1;
            }
        }
        
        /// <summary>
        /// NewsSubscriptionsSet2
        /// </summary>
        [FieldLength(0)]
        public virtual Iesi.Collections.ISet NewsSubscriptionsSet2
        {
            // Like NewsItemsSet1, this set is never null; FieldLength(0) marks a collection with
            // no column length.
            get
            {
                return _NewsSubscriptionsSet2;
            }
        }
    }
}
