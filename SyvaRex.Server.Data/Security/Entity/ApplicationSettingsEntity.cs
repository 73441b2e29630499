/*
 * One stored application setting: its name, display texts, value as text and the group it belongs
 * to. SettingsManager matches each row by the group's name plus this Name.
 */
using System;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.Server.Data.Core.Entity;

namespace SyvaRex.Server.Data.Security.Entity {
	
	[Serializable]
	[PrimaryKeyType(typeof(Int32))]
	public class ApplicationSettingsEntity : GenericBaseEntity {
		private ApplicationSettingGroupsEntity _ApplicationSettingGroup;
		private string _Name;
		private string _FriendlyName;
		private string _Description;
		/// <summary>
		/// Stored as text for every property type. SettingsManager.SetProperties parses it into the
		/// property's type, and an empty value leaves the property unchanged.
		/// </summary>
		private string _SettingValue;
		public ApplicationSettingsEntity() : base() {}		
		public ApplicationSettingGroupsEntity ApplicationSettingGroup {
			get { return _ApplicationSettingGroup; }
			set { _ApplicationSettingGroup = value; }
		}
		public string Name {
			get { return _Name; }
			set { _Name = value; }
		}
		public string FriendlyName {
			get { return _FriendlyName; }
			set { _FriendlyName = value; }
		}
		public string Description {
			get { return _Description; }
			set { _Description = value; }
		}
		public string SettingValue {
			get { return _SettingValue; }
			set { _SettingValue = value; }
		}
	}
}
