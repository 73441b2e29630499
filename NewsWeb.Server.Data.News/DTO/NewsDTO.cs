using System;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.Server.Data.Core.DTO;


namespace NewsWeb.Server.Data.News.DTO
{
    /// <summary>
    /// Data transfer object (DTO) class for entity NewsItemsEntity.
    /// Inherit this class to provide top level optimization query.
    /// DTO is used to reduce amount of data transferred to the client and
    /// optimize performance for queries processing.
    /// </summary>
    [Serializable]
    [RootEntityType(typeof(Entity.NewsItemsEntity))]
    public class NewsDTO : GenericBaseDTO
    {
        /// <summary>
        /// Title label.
        /// </summary>
        private string _Title;
        
        /// <summary>
        /// Default constructor. Define id, type and eventListenerId. Set final property values.
        /// </summary>
        public NewsDTO(object id, string title)
        {
            // Id is typed object here, unlike the Int32 ids of the other DTOs, so any key type
            // compiles; the entity's key is Int32.
            base.Id = id;
            _Title = title;
        }
        
        /// <summary>
        /// Title
        /// </summary>
        [RootPropertyName("Title")]
        [Visible]
        public string Title
        {
            // Title is the only item field carried, a minimal listing shape for news items.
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
