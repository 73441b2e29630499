/*
 * Flat, serializable view of a SystemObjectsEntity, as its RootEntityTypeAttribute declares. It
 * holds the id, type code, name, lock-type code and description, plus read-only text forms of the
 * two codes. Properties marked RootPropertyName name the entity property they mirror; the two text
 * properties carry no such mark and are computed from the stored ints. Name, SystemObjectTypeName,
 * LockTypeName and Description carry [Visible] with Sort values 0 to 3.
 */
using System;
using SyvaRex.Server.Data.Core.DTO;
using SyvaRex.Server.Data.Security.Entity;
using SyvaRex.Server.Data.Security.Enum;
using SyvaRex.NET.Common.Attributes;

namespace SyvaRex.Server.Data.Security.DTO
{
    [Serializable]
    [RootEntityTypeAttribute(typeof(SystemObjectsEntity))]
    public class SystemObjectsDTO : GenericBaseDTO
    {
        public const String SystemObjectsDTOName = "SystemObjectsDTO";
        public const String SystemObjectTypeSystemObjectTypeNamePropertyName = "SystemObjectTypeSystemObjectTypeName";

        #region Members

        private int _SystemObjectType;

        private String _Name;

        private int _LockType;

        private String _Description;

        #endregion

        #region Constructors

        public SystemObjectsDTO(object id, int systemObjectType, String name, int lockType, String description)
        {
            this.Id = id;
            _SystemObjectType = systemObjectType;
            _Name = name;
            _LockType = lockType;
            _Description = description;
        }

        #endregion

        #region public properties

        [RootPropertyName("SystemObjectType")]
        public int SystemObjectType
        {
            get { return _SystemObjectType; }
            set { _SystemObjectType = value; }
        }

        [Visible]
        [Sort(1)]
        public String SystemObjectTypeName
        {
            // Casting the int to the enum and calling ToString gives the member name, such as
            // IAction for 2 or Unknown for 99; a code with no member, such as 7, gives "7".
            get { return ((SecurityEnums.SystemObjectTypes)_SystemObjectType).ToString(); }
        }

        [Visible]
        [Sort(0)]
        [RootPropertyName("Name")]
        public String Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [RootPropertyName("LockType")]
        public int LockType
        {
            get { return _LockType; }
            set { _LockType = value; }
        }

        [Visible]
        [Sort(2)]
        public String LockTypeName
        {
            // Codes 0, 1 and 2 read as None, Optimistic and Pessimistic.
            get { return ((SecurityEnums.SystemLockTypes)_LockType).ToString(); }
        }

        [Visible]
        [Sort(3)]
        [RootPropertyName("Description")]
        public String Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        #endregion
    }
}
