using System;
using System.ComponentModel;
using SyvaRex.NET.Common.Core.Localization;
using SyvaRex.Server.Data.Core.Settings;

namespace SyvaRex.Server.Data.Settings
{
    /// <summary>
    /// Server-wide security switches. The fields start at the values their [DefaultValue] declares.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Security : BaseApplicationSettings
    {
        private bool _InheritsCreate;
        /// <summary>
        /// Defines whether the server will apply "inherits create" security rule
        /// </summary>
        [Description("If set to 'True' all other permissions will be granted if Create permission is set on an object.")]
        [DefaultValue(false)]
        public bool InheritsCreate
        {
            get { return _InheritsCreate; }
            set { _InheritsCreate = value; }
        }

        private bool _CheckPermissions = true;
        /// <summary>
        /// Defines whether the server will check permissions
        /// </summary>
        [DefaultValue(true)]
        [Description("Enable or disable permission checking for the whole system.")]
        public bool CheckPermissions
        {
            get { return _CheckPermissions; }
            set { _CheckPermissions = value; }
        }

        private bool _LockingEnabled = true;
        /// <summary>
        /// Defines whether the server will lock objects
        /// </summary>
        [Description("Enable or disable locking for all objects. If this setting is set to 'True' the actual locking is defined per object through Role form.")]
        [DefaultValue(true)]
        public bool LockingEnabled
        {
            get { return _LockingEnabled; }
            set { _LockingEnabled = value; }
        }

        /// <summary>
        /// LockManager treats 0 as locking switched off, whatever LockingEnabled says.
        /// </summary>
        private int _LockTimeoutMinutes = 60;
        /// <summary>
        /// Defines lock timeout in minutes.
        /// </summary>
        [Description("Defines the timeout for objects' locking in minutes.")]
        [DefaultValue(60)]
        public int LockTimeoutMinutes
        {
            get { return _LockTimeoutMinutes; }
            set { _LockTimeoutMinutes = value; }
        }

        public override string ToString()
        {
            // The text shown is the localized entry keyed by this type's full name.
            return LocalizationManager.GetLocalizedText(typeof(Security).FullName);
        }
    }
}
