using System;
using System.ComponentModel;
using SyvaRex.NET.Common.Core.Localization;
using SyvaRex.Server.Data.Core.Settings;

namespace SyvaRex.Server.Data.Settings
{
    /// <summary>
    /// Settings for generic table forms. ShowIconsOnTabs starts at its [DefaultValue(true)].
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GenericTableFormSettings : BaseApplicationSettings
    {
        private bool _ShowIconsOnTabs = true;
        /// <summary>
        /// Defines whether the table's icon is shown within the tab caption
        /// </summary>
        [DefaultValue(true)]
        [Description("Show or hide table's icon within the tab caption.")]
        public bool ShowIconsOnTabs 
        {
            get { return _ShowIconsOnTabs; }
            set { _ShowIconsOnTabs = value; }
        }

        public override string ToString()
        {
            // The text shown is the localized entry keyed by this type's full name.
            return LocalizationManager.GetLocalizedText(typeof(GenericTableFormSettings).FullName);
        }
    }
}
