/*
 * Holds one node of a tree for transfer: an Id from the base class, a parent id, a display name, a
 * type prefix for the node and one for its parent, and a selection flag. TId and TIdParent join
 * each prefix to its raw id. This gives nodes of different entity types distinct string keys even
 * when their numeric ids are equal.
 */
using System;

namespace SyvaRex.Server.Data.Core.DTO
{
    [Serializable]
    public class BaseTreeDTO : GenericBaseDTO
    {
        protected object _IdParent;
        protected string _Name;
        protected string _EntityType;
        protected string _EntityParentType;
        protected bool _Selected;

        public BaseTreeDTO(object id, object idParent, string name)
        {
            this.Id = id;
            this._IdParent = idParent;
            this._Name = name;

        }
        /// <summary>
        /// Passes 0 as the parent id, so TIdParent is not null here; it becomes EntityParentType
        /// followed by "0".
        /// </summary>
        public BaseTreeDTO(object id, string name) : this(id, 0, name) { }
        public object IdParent
        {
            get { return _IdParent; }
            set { _IdParent = value; }

        }

        public string TId
        {
            // String concatenation treats a null prefix or id as empty, so with no EntityType set
            // TId is just the id's text.
            get { return _EntityType + Id; }
        }

        public string TIdParent
        {
            // Returns null only when no parent id is stored, so a root node never gets an id made
            // of the prefix alone.
            get { if(_IdParent != null) return _EntityParentType + _IdParent; else return null;}
        }

        public virtual string Name
        {
            get { return _Name; }
            set { _Name = value; }

        }

        public string EntityType
        {
            get { return _EntityType; }
            set { _EntityType = value; }

        }

        public string EntityParentType
        {
            get { return _EntityParentType; }
            set { _EntityParentType = value; }

        }

        public bool Selected
        {
            get { return _Selected; }
            set { _Selected = value; }
        }


    }
}
