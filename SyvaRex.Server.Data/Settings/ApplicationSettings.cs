/*
 * Root application settings object: three nested setting groups, each created by its field
 * initializer, and one flag. When SettingsManager.GetApplicationSettings builds it, nested
 * properties whose types implement IBaseApplicationSettings get fresh instances that are filled
 * recursively. The other properties are set from stored text keyed by full class name plus
 * property name.
 */
using System;
using System.ComponentModel;
using SyvaRex.Server.Data.Core.Settings;

namespace SyvaRex.Server.Data.Settings {

	[Serializable]
	public class ApplicationSettings : BaseApplicationSettings	{
		private Security _Security = new Security();
		private GenericTableFormSettings _GenericTableFormSettings = new GenericTableFormSettings();
		private SearchFilterSettings _SearchFilterSettings = new SearchFilterSettings();
		private bool _DisableGenericEntityFormLayoutChanges = false;

        [Description("Security settings group.")]
        public Security Security {
			get { return _Security; }
			set { _Security = value; }
		}

        [Description("GenericTableForm settings group.")]
		public GenericTableFormSettings GenericTableFormSettings {
			get { return _GenericTableFormSettings; }
			set { _GenericTableFormSettings = value; }
		}

        [Description("SearchFilter settings group.")]
        public SearchFilterSettings SearchFilterSettings {
			get { return _SearchFilterSettings; }
			set { _SearchFilterSettings = value; }
		}
		
		/// <summary>
		/// Loaded from the key
		/// "SyvaRex.Server.Data.Settings.ApplicationSettings.DisableGenericEntityFormLayoutChanges".
		/// The stored text must suit Boolean.Parse, such as "True", and an empty value keeps false.
		/// </summary>
		[DefaultValue(false)]
        [Description("Set this property to 'True' if you don't want users change the default GenericEntityForm layout.")]
		public bool DisableGenericEntityFormLayoutChanges {
			get { return _DisableGenericEntityFormLayoutChanges; }
			set { _DisableGenericEntityFormLayoutChanges = value; }
		}
    }
}
