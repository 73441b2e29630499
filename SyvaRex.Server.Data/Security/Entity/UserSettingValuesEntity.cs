/*
 * Entity storing one user's value for one user setting. It links to the setting and to the system
 * user and keeps the value itself as a string. It carries an int primary key type through its
 * PrimaryKeyType attribute.
 */
using System;
using SyvaRex.NET.Common;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.Server.Data.Core.Entity;

namespace SyvaRex.Server.Data.Security.Entity
{
    [Serializable, PrimaryKeyType(typeof(int))]
    public class UserSettingValuesEntity : GenericBaseEntity
    {
        #region Fields

        private UserSettingsEntity _UserSetting;
        private SystemUsersEntity _SystemUser;
        /// <summary>
        /// The value is held as a string; any conversion to another type happens outside this
        /// class.
        /// </summary>
        private string _SettingValue;

        #endregion Fields

        #region Constructors and Destructors

        /// <summary>
        /// Leaves the setting, the user and the value null until they are assigned.
        /// </summary>
        public UserSettingValuesEntity()
            : base()
        {
        }


        #endregion Constructors and Destructors

        #region Properties

        public UserSettingsEntity UserSetting
        {
            get { return _UserSetting; }
            set { _UserSetting = value; }
        }

        /// <summary>
        /// SystemUser is the only virtual member of the three properties.
        /// </summary>
        public virtual SystemUsersEntity SystemUser
        {
            get { return _SystemUser; }
            set { _SystemUser = value; }
        }
        
        public string SettingValue
        {
            get { return _SettingValue; }
            set { _SettingValue = value; }
        }
        #endregion Properties
    }
}
