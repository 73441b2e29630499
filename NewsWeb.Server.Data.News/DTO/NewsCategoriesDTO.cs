using System;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.Server.Data.Core.DTO;


namespace NewsWeb.Server.Data.News.DTO
{

    /// <summary>
    /// Data transfer object (DTO) class for entity NewsCategoriesEntity.
    /// Inherit this class to provide top level optimization query.
    /// </summary>
    [Serializable]
    [RootEntityType(typeof(Entity.NewsCategoriesEntity))]
    public class NewsCategoriesDTO : GenericBaseDTO
    {
        /// <summary>
        /// Name of this DTO.
        /// </summary>
        public const string NewsCategoriesDTOName = "NewsCategoriesDTO";
        
        /// <summary>
        /// Name of the property for Code.
        /// </summary>
        public const string CodePropertyName = "Code";
        
        /// <summary>
        /// Name of the property for Name.
        /// </summary>
        public const string NamePropertyName = "Name";
        
        private string _Code;
        
        private string _Name;
        
        /// <summary>
        /// Default constructor. Define id, type and eventListenerId. Set final property values.
        /// </summary>
        public NewsCategoriesDTO(System.Int32 id, string code, string name)
        {
            // Id comes from the base class; the int given here must match the entity's Int32
            // primary key for lookups to work.
            this.Id = id;
            // Code and Name are copied as given; the constructor does not check them against the
            // entity's 10 and 100 character limits.
            _Code = code;
            _Name = name;
        }
        
        /// <summary>
        /// Name of the property for Code.
        /// </summary>
        [RootPropertyName("Code")]
        [Visible]
        [Sort(0)]
        public string Code
        {
            // Sort(0) lists Code before Name (Sort 1), matching the entity's own order.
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
        /// Name of the property for Name.
        /// </summary>
        [RootPropertyName("Name")]
        [Visible]
        [Sort(1)]
        public string Name
        {
            // Name is also what related DTOs show for a category, through
            // ManyToOneProperty("Name").
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
    }
}
