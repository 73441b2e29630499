/*
 * Keeps database rows of application and user settings in step with the settings classes listed in
 * the config file, and rebuilds typed settings objects from those rows. Each Update call reads a
 * config section and asks ReflectionManager for every listed class's property names and defaults.
 * It then deletes stale groups and adds missing ones, reloads the settings, deletes stale settings
 * and adds missing ones, and finally flushes the request session. GetApplicationSettings turns the
 * stored rows into class.property keys, which SetProperties assigns by reflection after parsing
 * each text value to the property's type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using log4net;
using SyvaRex.NET.Common.Core.Collections;
using SyvaRex.NET.Common.Core.Reflection;
using SyvaRex.Server.Data.Core.Settings;
using SyvaRex.Server.Data.Core.Utils;
using SyvaRex.Server.Data.Security.Entity;
using NHibernate;
using NHibernate.Criterion;

namespace SyvaRex.Server.Data.Security.Settings {

	/// <summary>
	/// This class read the Application and User settings defined thru the application config file
	/// SyvaRex.Server.Data.config and write it in the database. It also read all settings from
	/// database and save it in the correspondent class.
	/// It is called before all Entities (Business) class.
	/// </summary>
	public class SettingsManager	{
		/// <summary>
		/// Created on the first GetInstance call and reused afterwards. The manager keeps no other
		/// per-instance state.
		/// </summary>
		private static SettingsManager _Instance;
        private static readonly ILog _Log = LogManager.GetLogger(typeof(SettingsManager));


        private SettingsManager() {
		}

		public static SettingsManager GetInstance() {
			if (_Instance == null) {
				_Instance = new SettingsManager();
			}
			return _Instance;
		}

		/// <summary>
		/// The section is read as a dictionary whose keys name the settings classes. Its values are
		/// not used by the sync.
		/// </summary>
		public void UpdateApplicationSettings() {
			//dump the hashtable
			IDictionary applicationSettingClasses = (IDictionary) ConfigurationManager.GetSection("ApplicationSettingClasses");
			AddNewAndDeleteNonExistentApplicationSettings(applicationSettingClasses);
		}

		public void UpdateUserSettings() {
			//dump the hashtable
			IDictionary userSettings = (IDictionary) ConfigurationManager.GetSection("UserSettingClasses");
			AddNewAndDeleteNonExistentUserSettings(userSettings);
		}

		/// <summary>
		/// Loads every stored application setting, not only those of settingsType. It builds
		/// settingsType through its parameterless constructor, public or not; a type without one
		/// leaves constructor null, and Invoke then fails. Rows that belong to other classes are
		/// simply never matched by SetProperties.
		/// </summary>
		public object GetApplicationSettings(Type settingsType) {
			_Log.Debug(" --- Entering GetApplicationSettings()...");
			IList applicationSettingsEntityList = AXServerFactory.GetInstance().CreateEntityDao().LoadEntityList(typeof(ApplicationSettingsEntity));
			ConstructorInfo constructor = settingsType.GetConstructor(
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, 
				null, CallingConventions.HasThis, new Type[0], null);
			object result = constructor.Invoke(null);
			string currentNamespace = settingsType.Namespace;
            DictionaryMap<string, string> applicationSettingBySettingGroupMap = new DictionaryMap<string, string>();
			foreach	(ApplicationSettingsEntity applicationSettingsEntity in applicationSettingsEntityList) {
				string applicationSettingGroupName = applicationSettingsEntity.ApplicationSettingGroup.Name;
				// the name brings namespace, assemblyName and class, let's get class
				string classShortName = (applicationSettingGroupName.Split(','))[0];
				// create the full class name
				string classNameWithAssemblyName = classShortName + "." + applicationSettingsEntity.Name;
				// Example: group Name "A.B.Security, Asm" and setting "Timeout" give the key
				// "A.B.Security.Timeout". This is the same form SetProperties builds from
				// ReflectedType.FullName plus the property name.
				applicationSettingBySettingGroupMap.Add(classNameWithAssemblyName, applicationSettingsEntity.SettingValue);
			}
			// Nested setting objects are created only for properties whose types implement
			// IBaseApplicationSettings. Every other property is filled from the flat key map.
			SetProperties(applicationSettingBySettingGroupMap, settingsType, result, typeof(IBaseApplicationSettings));
			_Log.Debug(" --- Exiting GetApplicationSettings()...");
			return result;  
		}

		/// <summary>
		/// Fills classInstance recursively from settingValues. A property whose type is assignable
		/// to assignableBaseInterface gets a new instance from its parameterless constructor, which
		/// replaces whatever the property held, and that instance is then filled in turn. Other
		/// properties are set from their matching key. A null or empty value leaves the property as
		/// it was, so field initializers act as defaults.
		/// </summary>
		public static void SetProperties(DictionaryMap<string, string> settingValues, Type classType, 
			object classInstance, Type assignableBaseInterface) {
			foreach(PropertyInfo propertyInfo in classType.GetProperties()) {
				if (assignableBaseInterface.IsAssignableFrom(propertyInfo.PropertyType)) {
					// call recursively
					ConstructorInfo constructor = propertyInfo.PropertyType.GetConstructor(
						BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, 
						null, CallingConventions.HasThis, new Type[0], null);
					object currentInstance = constructor.Invoke(null);
					propertyInfo.SetValue(classInstance, currentInstance, null);
					SetProperties(settingValues, propertyInfo.PropertyType, currentInstance, assignableBaseInterface);
				} else {
					// ReflectedType is classType here even for inherited properties, so the key
					// uses the class being filled, not the base class that declares the property.
					string keyName = propertyInfo.ReflectedType.FullName + "." + propertyInfo.Name;
					string settingValue = settingValues[keyName];
					if (!String.IsNullOrEmpty(settingValue)) {
						// The Parse calls throw FormatException or OverflowException on bad text;
						// for example, "300" for a Byte property overflows. The numeric and
						// DateTime parses use the current culture.
						if (propertyInfo.PropertyType.Equals(typeof(Boolean))) {
							// Boolean type
							propertyInfo.SetValue(classInstance, Boolean.Parse(settingValue), null);
						} else if (propertyInfo.PropertyType.Equals(typeof(Int16))) {
							// Int16 type
							propertyInfo.SetValue(classInstance, Int16.Parse(settingValue), null);
						} else if (propertyInfo.PropertyType.Equals(typeof(UInt16))) {
							// UInt16 type
							propertyInfo.SetValue(classInstance, UInt16.Parse(settingValue), null);
						} else if (propertyInfo.PropertyType.Equals(typeof(Int32))) {
							// Int32 type
							propertyInfo.SetValue(classInstance, Int32.Parse(settingValue), null);
						} else if (propertyInfo.PropertyType.Equals(typeof(UInt32))) {
							// UInt32 type
							propertyInfo.SetValue(classInstance, UInt32.Parse(settingValue), null);
						} else if (propertyInfo.PropertyType.Equals(typeof(Int64))) {
							// Int64 type
							propertyInfo.SetValue(classInstance, Int64.Parse(settingValue), null);
						} else if (propertyInfo.PropertyType.Equals(typeof(UInt64))) {
							// UInt64 type
							propertyInfo.SetValue(classInstance, UInt64.Parse(settingValue), null);
						} else if (propertyInfo.PropertyType.Equals(typeof(Single))) {
							// Single type
							propertyInfo.SetValue(classInstance, Single.Parse(settingValue), null);
						} else if (propertyInfo.PropertyType.Equals(typeof(Double))) {
							// Double type
							propertyInfo.SetValue(classInstance, Double.Parse(settingValue), null);
						} else if (propertyInfo.PropertyType.Equals(typeof(Decimal))) {
							// Decimal type
							propertyInfo.SetValue(classInstance, Decimal.Parse(settingValue), null);
						} else if (propertyInfo.PropertyType.Equals(typeof(DateTime))) {
							// DateTime type
							propertyInfo.SetValue(classInstance, DateTime.Parse(settingValue), null);
						} else if (propertyInfo.PropertyType.Equals(typeof(Byte))) {
							// Byte type
							propertyInfo.SetValue(classInstance, Byte.Parse(settingValue), null);
						} else if (propertyInfo.PropertyType.Equals(typeof(SByte))) {
							// SByte type
							propertyInfo.SetValue(classInstance, SByte.Parse(settingValue), null);
						} else if (propertyInfo.PropertyType.Equals(typeof(Char))) {
							// Char type
							propertyInfo.SetValue(classInstance, Char.Parse(settingValue), null);
						} else {
							// default type: string
							propertyInfo.SetValue(classInstance, settingValue, null);
						}
					}
				}
			}
		}

        public void AddNewAndDeleteNonExistentApplicationSettings(IDictionary applicationSettingClasses) {
			DictionaryMap<Type, DictionaryMap<string, string>> currentApplicationSettings = new DictionaryMap<Type, DictionaryMap<string, string>>();
			foreach(DictionaryEntry entry in applicationSettingClasses) {
				// The accumulated map is passed in and returned each time, so all listed classes
				// end up in one map keyed by settings type. Each entry maps a property name to its
				// default value.
				Type currentType = ReflectionManager.GetInstance().ClassForName(entry.Key.ToString());
				currentApplicationSettings = ReflectionManager.GetInstance().GetPropertyNamesAndDefaultValuesList(
					currentType, currentApplicationSettings, typeof(IBaseApplicationSettings));
			}

            ISession session = AXServerFactory.GetInstance().CreateRequestContext().CurrentSession;
	
			// Groups are keyed by their Name column, which holds the same class-plus-assembly
			// string that CreateClassPlusAssemblyName yields. The add step can therefore look them
			// up directly.
			DictionaryMap<string, object> databaseApplicationSettingGroups = HashtableUtils.GetDictionaryMap(AXServerFactory.GetInstance().CreateEntityDao().LoadEntityList(typeof(ApplicationSettingGroupsEntity)), "Name");
			// Deleting does not remove entries from this map, so the add step looks groups up as
			// they were loaded.
			DeleteNonExistentApplicationSettingGroupsFromDatabase(databaseApplicationSettingGroups, currentApplicationSettings, session);
			AddNewApplicationSettingGroupsToDatabase(databaseApplicationSettingGroups, currentApplicationSettings, session);
			// Settings are reloaded only after the group changes so the add step sees the current
			// rows. They are keyed by Id, because a setting name can repeat across groups.
			DictionaryMap<string, object> databaseApplicationSettings = HashtableUtils.GetDictionaryMap(AXServerFactory.GetInstance().CreateEntityDao().LoadEntityList(typeof(ApplicationSettingsEntity)), "Id");
			DeleteNonExistentApplicationSettingFromDatabase(databaseApplicationSettings, currentApplicationSettings, session);
			AddNewApplicationSettingToDatabase(databaseApplicationSettings, currentApplicationSettings, session);
			// Pushes the pending saves and deletes of this run through the shared request session.
			session.Flush();
		}

		/// <summary>
		/// A group is deleted when its stored Name no longer resolves to a type. It is also deleted
		/// when the type resolves but the lookup in currentApplicationSettings gives null, meaning
		/// the type is not configured.
		/// </summary>
		private static void DeleteNonExistentApplicationSettingGroupsFromDatabase(
			IEnumerable<KeyValuePair<string, object>> databaseApplicationSettingGroups, 
			IDictionary<Type, DictionaryMap<string, string>> currentApplicationSettings, ISession session) {
			// ***** delete deprecated settings from database
            foreach (KeyValuePair<string, object> databaseKeyValuePair in databaseApplicationSettingGroups)
            {
				ApplicationSettingGroupsEntity databaseApplicationSettingGroup = (ApplicationSettingGroupsEntity) databaseKeyValuePair.Value;
                Type appSettingGroupType = ReflectionManager.GetInstance().TypeFromAssembly(databaseApplicationSettingGroup.Name);
                if (appSettingGroupType == null)
                {
					session.Delete(databaseApplicationSettingGroup);
                }
				else 
				{
					DictionaryMap<string, string> applicationSettingDictionary = currentApplicationSettings[appSettingGroupType];
					if (applicationSettingDictionary==null) 
					{
						session.Delete(databaseApplicationSettingGroup);
					}
				}
            }
		}

		/// <summary>
		/// Creates a group for each configured type that has no row yet. Name gets the
		/// class-plus-assembly string used as the lookup key, and FriendlyName and Description get
		/// the short class name. Existing groups are left unchanged.
		/// </summary>
		private static void AddNewApplicationSettingGroupsToDatabase(DictionaryMap<string, object> databaseApplicationSettingGroups, 
			IEnumerable<KeyValuePair<Type, DictionaryMap<string, string>>> currentApplicationSettings, ISession session) {
			// ***** add new settings into database
			foreach (KeyValuePair<Type, DictionaryMap<string, string>> currentKeyValuePair in currentApplicationSettings) 
			{
				Type appSettingGroupType = currentKeyValuePair.Key;
				ApplicationSettingGroupsEntity appSettingGroupFromDatabase = 
					(ApplicationSettingGroupsEntity) databaseApplicationSettingGroups[
						ReflectionManager.GetInstance().CreateClassPlusAssemblyName(appSettingGroupType)];
				if (appSettingGroupFromDatabase == null) 
				{
					appSettingGroupFromDatabase = new ApplicationSettingGroupsEntity();
					appSettingGroupFromDatabase.Name = ReflectionManager.GetInstance().CreateClassPlusAssemblyName(appSettingGroupType);
					appSettingGroupFromDatabase.FriendlyName = appSettingGroupType.Name;
					appSettingGroupFromDatabase.Description = appSettingGroupType.Name;
					session.Save(appSettingGroupFromDatabase);
				}
			}
		}

		/// <summary>
		/// Deletes a setting when its group's type no longer resolves, or when the type's current
		/// map has no non-empty default for the setting's Name. A property whose default is null or
		/// empty therefore loses its row as well. Each row is first removed from its group's
		/// ApplicationSettingsSet, so the loaded group no longer references it.
		/// </summary>
		private static void DeleteNonExistentApplicationSettingFromDatabase(
			IEnumerable<KeyValuePair<String, object>> databaseApplicationSetting, 
			DictionaryMap<Type, DictionaryMap<string, string>> currentApplicationSettings, 
			ISession session) {
			// delete deprecated settings from database
			foreach (KeyValuePair<String, object> databaseKeyValuePair in databaseApplicationSetting) 
			{
				ApplicationSettingsEntity databaseApplicationSetting_IN = (ApplicationSettingsEntity)databaseKeyValuePair.Value;
				Type appSettingGroupType = ReflectionManager.GetInstance().TypeFromAssembly(databaseApplicationSetting_IN.ApplicationSettingGroup.Name);
				if (appSettingGroupType == null)
				{
					databaseApplicationSetting_IN.ApplicationSettingGroup.ApplicationSettingsSet.Remove(databaseApplicationSetting_IN);
					session.Delete(databaseApplicationSetting_IN);
				}
				else 
				{
                    // A resolvable type that is no longer configured has no map: its settings go too.
                    DictionaryMap<string, string> applicationSettingDictionary = currentApplicationSettings[appSettingGroupType];
					if (applicationSettingDictionary == null || string.IsNullOrEmpty(applicationSettingDictionary[databaseApplicationSetting_IN.Name])) 
					{
						databaseApplicationSetting_IN.ApplicationSettingGroup.ApplicationSettingsSet.Remove(databaseApplicationSetting_IN);
						session.Delete(databaseApplicationSetting_IN);
					}
				}
			}
		}

        /// <summary>
        /// Adds a row for each configured property that has none yet, with the property's default
        /// as SettingValue. Existing rows are never updated here, so their stored values are kept.
        /// Rows are matched by "group Name.setting Name", for example "A.B.Security, Asm.Timeout".
        /// </summary>
        private static void AddNewApplicationSettingToDatabase(IEnumerable<KeyValuePair<String, object>> databaseApplicationSetting,
            IEnumerable<KeyValuePair<Type, DictionaryMap<string, string>>> currentApplicationSettings, ISession session) {
			// add new settings into database
			IEnumerator settingClassList = currentApplicationSettings.GetEnumerator();
	
			DictionaryMap<string, ApplicationSettingsEntity> applicationSettingsDictionaryMap = GetApplicationSettingsDictionaryMap(
				databaseApplicationSetting);
			while	(settingClassList.MoveNext()) {
				Type currentType = ((KeyValuePair<Type, DictionaryMap<string, string>>) settingClassList.Current).Key;
                string currentTypeNameAndAssembly = ReflectionManager.GetInstance().CreateClassPlusAssemblyName(currentType);

                // The group is fetched by its Name with a fresh query rather than from the map
                // loaded earlier.
                ICriterion criterion = Expression.Eq("Name", currentTypeNameAndAssembly);
                IList result = AXServerFactory.GetInstance().CreateEntityDao().LoadEntityListWithCriteria(typeof(ApplicationSettingGroupsEntity), criterion);
				// When zero or several groups match, all settings of that type are skipped.
				if (result.Count == 1) {
					ApplicationSettingGroupsEntity ApplicationSettingGroup_IN = (ApplicationSettingGroupsEntity) result[0];
					DictionaryMap<string, string> settingDictionary = ((KeyValuePair<Type, DictionaryMap<string, string>>) 
						settingClassList.Current).Value;
					foreach	(KeyValuePair<string, string> settingKeyValuePair in settingDictionary) {
						string currentName = currentTypeNameAndAssembly + "." + settingKeyValuePair.Key;
						// The lookup keys come from rows loaded before the delete step, so a row
						// deleted just before still counts as present here.
						if (applicationSettingsDictionaryMap[currentName] == null) {
							// Add
							ApplicationSettingsEntity applicationSettingsEntity = new ApplicationSettingsEntity();
							applicationSettingsEntity.Name = settingKeyValuePair.Key; 
							applicationSettingsEntity.FriendlyName = settingKeyValuePair.Key; 
							applicationSettingsEntity.Description = settingKeyValuePair.Key; 
							applicationSettingsEntity.SettingValue = settingKeyValuePair.Value; 
							applicationSettingsEntity.ApplicationSettingGroup = ApplicationSettingGroup_IN;
							ApplicationSettingGroup_IN.ApplicationSettingsSet.Add (applicationSettingsEntity);
							// The new setting is linked both ways, to the group and into its
							// ApplicationSettingsSet. The group, not the setting, is passed to
							// Save.
							session.Save (ApplicationSettingGroup_IN);
						}
					}
				}
			}
		}

        /// <summary>
        /// Keys each stored setting by its group Name plus "." plus its own Name, the same form
        /// AddNewApplicationSettingToDatabase builds. Names repeated across groups therefore stay
        /// distinct.
        /// </summary>
        private static DictionaryMap<string, ApplicationSettingsEntity> GetApplicationSettingsDictionaryMap
                (IEnumerable<KeyValuePair<string, object>> source) {
            DictionaryMap<string, ApplicationSettingsEntity> result = new DictionaryMap<string,ApplicationSettingsEntity>();

            foreach (KeyValuePair<string, object> currentkeyValuePair in source)
            {
				ApplicationSettingsEntity applicationSettingsEntity = (ApplicationSettingsEntity) currentkeyValuePair.Value;
				string dictionaryKey = applicationSettingsEntity.ApplicationSettingGroup.Name + "." + applicationSettingsEntity.Name;
                result.Add(dictionaryKey, applicationSettingsEntity);
            }
			return result;
		}

        /// <summary>
        /// Indexes user setting value rows by the Id of the user setting each one belongs to, so a
        /// caller can find the value stored for a given setting.
        /// </summary>
        public DictionaryMap<object, UserSettingValuesEntity> GetUserSettingValuesByUserSettingDictionaryMap(IList source)
        {
			DictionaryMap<object, UserSettingValuesEntity> result = new DictionaryMap<object,UserSettingValuesEntity>();

            foreach (UserSettingValuesEntity userSettingValuesEntity in source)
            {
                result.Add(userSettingValuesEntity.UserSetting.Id, userSettingValuesEntity);
            }
			return result;
		}

		/// <summary>
		/// Runs the same sync as for application settings, but with the UserSettingClasses types,
		/// IBaseUserSettings and the user group and setting entities. A new user setting stores the
		/// property's default as DefaultValue.
		/// </summary>
		public void AddNewAndDeleteNonExistentUserSettings(IDictionary userSettingClasses) {
            DictionaryMap<Type, DictionaryMap<string, string>> currentUserSettings = new DictionaryMap<Type, DictionaryMap<string, string>>();
			foreach (DictionaryEntry entry in userSettingClasses) {
				Type currentType = ReflectionManager.GetInstance().ClassForName(entry.Key.ToString());
				currentUserSettings = ReflectionManager.GetInstance().GetPropertyNamesAndDefaultValuesList(
					currentType, currentUserSettings, typeof(IBaseUserSettings));
			}

            ISession session = AXServerFactory.GetInstance().CreateRequestContext().CurrentSession;
	
			DictionaryMap<string, object> databaseUserSettingGroups = HashtableUtils.GetDictionaryMap(AXServerFactory.GetInstance().CreateEntityDao().LoadEntityList(typeof(UserSettingGroupsEntity)), "Name");
			DeleteNonExistentUserSettingGroupsFromDatabase(databaseUserSettingGroups, currentUserSettings, session);
			AddNewUserSettingGroupsToDatabase(databaseUserSettingGroups, currentUserSettings, session);
			// Reloaded after the group changes so the add step sees the current state; keyed by Id,
			// because a setting name can repeat across groups.
			DictionaryMap<string, object> databaseUserSettings = HashtableUtils.GetDictionaryMap(AXServerFactory.GetInstance().CreateEntityDao().LoadEntityList(typeof(UserSettingsEntity)), "Id");
			DeleteNonExistentUserSettingFromDatabase(databaseUserSettings, currentUserSettings, session);
			AddNewUserSettingToDatabase(databaseUserSettings, currentUserSettings, session);
			session.Flush();
		}

		/// <summary>
		/// Deletes a user setting group whose Name no longer resolves to a type, or whose type is
		/// not among the configured user settings types.
		/// </summary>
		private static void DeleteNonExistentUserSettingGroupsFromDatabase(
			IEnumerable<KeyValuePair<string, object>> databaseUserSettingGroups, 
			IDictionary<Type, DictionaryMap<string, string>> currentUserSettings, 
			ISession session) {
			// ***** delete deprecated settings from database
            foreach (KeyValuePair<string, object> databaseKeyValuePair in databaseUserSettingGroups)
            {
				UserSettingGroupsEntity databaseUserSettingGroup = (UserSettingGroupsEntity) databaseKeyValuePair.Value;
                Type userSettingGroupType = ReflectionManager.GetInstance().TypeFromAssembly(databaseUserSettingGroup.Name);
                if (userSettingGroupType == null)
                {
					session.Delete(databaseUserSettingGroup);
                }
				else 
				{
					DictionaryMap<string, string> userSettingDictionary = currentUserSettings[userSettingGroupType];
					if (userSettingDictionary==null) 
					{
						session.Delete(databaseUserSettingGroup);
					}
				}
            }
		}

		/// <summary>
		/// Creates missing user setting groups named by class plus assembly, with the short class
		/// name as FriendlyName and Description.
		/// </summary>
		private static void AddNewUserSettingGroupsToDatabase(
			DictionaryMap<string, object> databaseUserSettingGroups, 
			IEnumerable<KeyValuePair<Type, DictionaryMap<string, string>>> 
			currentUserSettings, ISession session) {
			// ***** add new settings into database
			foreach (KeyValuePair<Type, DictionaryMap<string, string>> currentKeyValuePair in  currentUserSettings) 
			{
				Type userSettingGroupType = currentKeyValuePair.Key;
				UserSettingGroupsEntity userSettingGroupFromDatabase = 
					(UserSettingGroupsEntity) databaseUserSettingGroups[
						ReflectionManager.GetInstance().CreateClassPlusAssemblyName(userSettingGroupType)];
				if (userSettingGroupFromDatabase == null) 
				{
					userSettingGroupFromDatabase = new UserSettingGroupsEntity();
					userSettingGroupFromDatabase.Name = ReflectionManager.GetInstance().CreateClassPlusAssemblyName(userSettingGroupType);
					userSettingGroupFromDatabase.FriendlyName = userSettingGroupType.Name;
					userSettingGroupFromDatabase.Description = userSettingGroupType.Name;
					session.Save(userSettingGroupFromDatabase);
				}
			}
		}

		/// <summary>
		/// Deletes a user setting when its group's type is gone or its current default is missing
		/// or empty. Each row is detached from UserSettingsSet first.
		/// </summary>
		private static void DeleteNonExistentUserSettingFromDatabase(
			IEnumerable<KeyValuePair<String, object>> databaseUserSetting, 
			DictionaryMap<Type, DictionaryMap<string, string>> currentUserSettings,
			ISession session) {
			// delete deprecated settings from database
			foreach (KeyValuePair<String, object> databaseKeyValuePair in databaseUserSetting) 
			{
				UserSettingsEntity databaseUserSetting_IN = (UserSettingsEntity)databaseKeyValuePair.Value;
				Type userSettingGroupType = ReflectionManager.GetInstance().
					TypeFromAssembly(databaseUserSetting_IN.UserSettingGroup.Name);
				if (userSettingGroupType == null)
				{
					databaseUserSetting_IN.UserSettingGroup.UserSettingsSet.Remove(databaseUserSetting_IN);
					session.Delete(databaseUserSetting_IN);
				}
				else 
				{
					// A resolvable type that is no longer configured has no map: its settings go too.
					DictionaryMap<string, string> userSettingDictionary = currentUserSettings[userSettingGroupType];
					if (userSettingDictionary == null || string.IsNullOrEmpty(userSettingDictionary[databaseUserSetting_IN.Name])) 
					{
						databaseUserSetting_IN.UserSettingGroup.UserSettingsSet.Remove(databaseUserSetting_IN);
						session.Delete(databaseUserSetting_IN);
					}
				}
			}
		}

        /// <summary>
        /// Adds user settings missing from the database, with the property's default in
        /// DefaultValue. A type whose group query does not return exactly one row is skipped.
        /// </summary>
        private static void AddNewUserSettingToDatabase(
			IEnumerable<KeyValuePair<String, object>> databaseUserSetting, 
			IEnumerable<KeyValuePair<Type, DictionaryMap<string, string>>> currentUserSettings,
			ISession session) {
			// add new settings into database
			IEnumerator userSettingClassList = currentUserSettings.GetEnumerator();

			DictionaryMap<string, UserSettingsEntity> userSettingsDictionaryMap = GetUserSettingsDictionaryMap(databaseUserSetting);
			while	(userSettingClassList.MoveNext()) {
				Type currentType = ((KeyValuePair<Type, DictionaryMap<string, string>>) 
					userSettingClassList.Current).Key;

                string currentTypeNameAndAssembly = ReflectionManager.GetInstance().CreateClassPlusAssemblyName(currentType);
                ICriterion criterion = Expression.Eq("Name", currentTypeNameAndAssembly);
                IList result = AXServerFactory.GetInstance().CreateEntityDao().LoadEntityListWithCriteria(typeof(UserSettingGroupsEntity), criterion);
				if (result.Count == 1) {
					UserSettingGroupsEntity UserSettingGroup_IN = (UserSettingGroupsEntity) result[0];
					DictionaryMap<string, string> settingDictionary = ((KeyValuePair<Type, DictionaryMap<string, string>>) 
						userSettingClassList.Current).Value;
					foreach	(KeyValuePair<string, string> settingKeyValuePair in settingDictionary) {
						string currentName = currentTypeNameAndAssembly + "." + settingKeyValuePair.Key;
						if (userSettingsDictionaryMap[currentName] == null) {
							// Add
							UserSettingsEntity userSettingsEntity = new UserSettingsEntity();
							userSettingsEntity.Name = settingKeyValuePair.Key; 
							userSettingsEntity.FriendlyName = settingKeyValuePair.Key; 
							userSettingsEntity.Description = settingKeyValuePair.Key; 
							userSettingsEntity.DefaultValue = settingKeyValuePair.Value; 
							userSettingsEntity.UserSettingGroup = UserSettingGroup_IN;
							UserSettingGroup_IN.UserSettingsSet.Add (userSettingsEntity);
							session.Save (UserSettingGroup_IN);
						}
					}
				}
			}
		}

		/// <summary>
		/// Keys user settings by group Name plus "." plus setting Name, matching the names built in
		/// AddNewUserSettingToDatabase.
		/// </summary>
		private static DictionaryMap<string, UserSettingsEntity> GetUserSettingsDictionaryMap(
		    IEnumerable<KeyValuePair<string, object>> source)
        {
            DictionaryMap<string, UserSettingsEntity> result = new DictionaryMap<string, UserSettingsEntity>();
		    foreach (KeyValuePair<string, object> currentkeyValuePair in source)
		    {
				UserSettingsEntity userSettingsEntity = (UserSettingsEntity) currentkeyValuePair.Value;
				string dictionaryKey = userSettingsEntity.UserSettingGroup.Name + "." + userSettingsEntity.Name;
                result.Add(dictionaryKey, userSettingsEntity);
		    }
			return result;
		}
	}
}
