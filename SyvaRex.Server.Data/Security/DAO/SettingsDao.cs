using System;
using System.Collections;
using NHibernate;
using NHibernate.Criterion;
using SyvaRex.NET.Common.Core.Collections;
using SyvaRex.NET.Common.Core.Reflection;
using SyvaRex.Server.Data.Core.Dao;
using SyvaRex.Server.Data.Core.Settings;
using SyvaRex.Server.Data.Security.Entity;
using SyvaRex.Server.Data.Security.Settings;

namespace SyvaRex.Server.Data.Security.DAO
{
	/// <summary>
	/// ISettingsDao on the session of the current request context.
	/// </summary>
	public class SettingsDao : ISettingsDao
	{
		/// <summary>
		/// An instance of the settings type filled from the stored user settings: the user's own
		/// value where there is one, else the setting's default value.
		/// </summary>
		public object GetUserSettings(Type userSettingsType, object idSystemUser)
		{
			ISession session = AXServerFactory.GetInstance().CreateRequestContext().CurrentSession;
			IList userSettings = session.CreateCriteria(typeof(UserSettingsEntity)).List();
			IList userValues = session.CreateCriteria(typeof(UserSettingValuesEntity))
				.Add(Restrictions.Eq("SystemUser.Id", Convert.ToInt32(idSystemUser))).List();
			DictionaryMap<object, UserSettingValuesEntity> valuesBySetting = SettingsManager.GetInstance().GetUserSettingValuesByUserSettingDictionaryMap(userValues);
			DictionaryMap<string, string> settingValues = new DictionaryMap<string, string>();
			foreach (UserSettingsEntity userSetting in userSettings)
			{
				UserSettingValuesEntity userValue = valuesBySetting[userSetting.Id];
				// The group name brings the class and its assembly: the key is "Namespace.Class.Property".
				string key = userSetting.UserSettingGroup.Name.Split(',')[0] + "." + userSetting.Name;
				settingValues.Put(key, userValue == null ? userSetting.DefaultValue : userValue.SettingValue);
			}
			object result = ReflectionManager.GetInstance().InvokeObjectConstructor(userSettingsType);
			SettingsManager.SetProperties(settingValues, userSettingsType, result, typeof(IBaseUserSettings));
			return result;
		}
	}
}
