using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using SyvaRex.NET.Common.Core.Collections;
using SyvaRex.NET.Common.Core.Reflection;
using SyvaRex.NET.Common.Core.ValueObjects;
using SyvaRex.Server.Data.Core.Entity;
using SyvaRex.Server.Data.Core.Utils;
using SyvaRex.Server.Data.Security.Entity;
using SyvaRex.Server.Data.Security.Enum;
using NHibernate;
using NHibernate.Criterion;

namespace SyvaRex.Server.Data.Security.Permissions
{
    /// <summary>
    /// Responsible to update the list of system objects in the database.
    /// </summary>
    public class SystemObjectsManager
    {
        #region Fields

        /// <summary>
        /// Lazily created singleton. GetInstance has no locking, so concurrent first calls can each
        /// construct a separate instance.
        /// </summary>
        private static SystemObjectsManager _Instance;

        #endregion Fields

        #region Constructors and Destructors

        private SystemObjectsManager()
        {
        }

        #endregion Constructors and Destructors

        #region Methods

        public static SystemObjectsManager GetInstance()
        {
            if (_Instance == null)
            {
                _Instance = new SystemObjectsManager();
            }

            return _Instance;
        }

        /// <summary>
        /// Updates the System Objects table with the current list of System Objects by compare with the actual System Objects in the Database
        /// </summary>
        public void UpdateSystemObjects()
        {
            // The "SystemObjectList" configuration section must exist; if it does not, GetSection
            // returns null and the enumeration further down throws.
            IDictionary systemObjectAssemblies = (IDictionary)ConfigurationManager.GetSection("SystemObjectList");
            IList<Type> systemObjectInterfaceList = GetCommonSystemObjectInterfaceList();
            DictionaryMap<string, Type> exceptionSystemObjectList = GetCommonExceptionSystemObjectList();
            AddNewAndDeleteNonExistentSystemObjects(systemObjectAssemblies, systemObjectInterfaceList, exceptionSystemObjectList);
        }


        /// <summary>
        /// Adds the system objects found in the configured assemblies that aren't already in the database
        /// and deletes those that no longer exist.
        /// </summary>
        /// <param name="systemObjectAssemblies">The configuration section containing the Assemblies</param>
        /// <param name="systemObjectInterfaceList">The list of System Objects interfaces. Ex: IGenericBaseEntity, IExecutableObject etc.</param>
        /// <param name="exceptionSystemObjectList">The list of types that are not treated as system objects</param>
        public void AddNewAndDeleteNonExistentSystemObjects(IDictionary systemObjectAssemblies, IList<Type> systemObjectInterfaceList, DictionaryMap<string, Type> exceptionSystemObjectList)
        {


            TypeFilter filter = ReflectionManager.GetInstance().SimpleTypeFilter;

            

            IDictionaryEnumerator enums = systemObjectAssemblies.GetEnumerator();

            DictionaryMap<Type, int> systemObjectMap = new DictionaryMap<Type, int>();
            // Maps each marker interface to the numeric system object type stored in the database
            // rows.
            systemObjectMap.Put(typeof(IGenericBaseEntity), SystemObjectsHelper.SYSTEM_OBJECT_TYPE_ENTITY);
            systemObjectMap.Put(typeof(IExecutableObject), SystemObjectsHelper.SYSTEM_OBJECT_TYPE_EXECUTABLE_OBJECT);

            //It looks for existing system objects comparing with the name including the Assembly, so it is
            //practically impossible to have ambiguities
            DictionaryMap<Pair<string, int>, Type> currentSystemObjects = ReflectionManager.GetInstance().GetCurrentSystemObjectsList(enums, exceptionSystemObjectList, filter, systemObjectInterfaceList, systemObjectMap, SystemObjectsHelper.SYSTEM_OBJECT_TYPE_ALL);

            // At this point the current objects are keyed by name and type, the same composite key
            // used for the database rows, which lets the two sets be compared directly.
            AddNewAndDeleteNonExistentSystemObjectsListInDatabase(currentSystemObjects);

        }


        /// <summary>
        /// Adds only the missing rows for a single system object type. Unlike the full sync, it
        /// never deletes rows. The database rows are matched by their full Name, so the names
        /// passed in must use the same format as the stored names.
        /// </summary>
        public void AddNewSystemObjectsListInDatabase(IList currentSystemObjectsNames, int systemObjectType)
        {
            //Session used for the current instancing
            ISession session = AXServerFactory.GetInstance().CreateRequestContext().CurrentSession;

            //Load the current system objects list from the database to compare them if found an
            //existent one with the lists of current system objects that is currentSystemObjects

            //Build the criteria to be used to get NHibernate to load the SystemObject
            SimpleExpression expression = Expression.Eq("SystemObjectType", systemObjectType);
            // Only rows of the requested type are loaded. A name that exists under a different
            // type counts as missing and is inserted again.
            IList databaseSystemObjects = AXServerFactory.GetInstance().CreateEntityDao().LoadEntityListWithCriteria(typeof(SystemObjectsEntity), expression);

            // Put all loaded system objects from the DB in a hashtable for easy and fast accessing then
            IDictionary databaseSystemObjectsDictionary = HashtableUtils.GetHashtable(databaseSystemObjects, "Name");

            AddNewSystemObjectsToDatabase(currentSystemObjectsNames, databaseSystemObjectsDictionary, systemObjectType, session);

            // The flush writes the queued saves to the database; without it the inserts wait until
            // the session is flushed or ends.
            session.Flush();
        }
        /// <summary>
        /// Runs the delete pass before the insert pass and flushes once at the end, so all the
        /// changes are written together through the same request session.
        /// </summary>
        private static void AddNewAndDeleteNonExistentSystemObjectsListInDatabase(DictionaryMap<Pair<string, int>, Type> currentSystemObjects)
        {
            //Session used for the current instancing
            ISession session = AXServerFactory.GetInstance().CreateRequestContext().CurrentSession;

            // Every system object row is loaded, including cascade and enum rows, so that the
            // names built from the composite key match across both types.
            IList allSystemObjectsInDatabase = AXServerFactory.GetInstance().CreateEntityDao().LoadEntityList(typeof (SystemObjectsEntity));
            //the key is pair of systemobjectname and sytemobjecttype
            DictionaryMap<Pair<string, int>, object> databaseSystemObjects = HashtableUtils.GetHashtable(allSystemObjectsInDatabase, "Name",
                "SystemObjectType");

            DeleteNonExistentSystemObjectsFromDatabase(databaseSystemObjects, currentSystemObjects, session);

            // Get the objects from the new currentSystemObjects that aren't already in the DatabaseSystemObjects list
            AddNewSystemObjectsToDatabase(currentSystemObjects, databaseSystemObjects, session);
            session.Flush();
        }
        public IList<Type> GetCommonSystemObjectInterfaceList()
        {
            
            IList<Type> systemObjectInterfaceList = new List<Type>();

            systemObjectInterfaceList.Add(typeof(IGenericBaseEntity));
            systemObjectInterfaceList.Add(typeof(IExecutableObject));

            return systemObjectInterfaceList;
        }

        /// <summary>
        /// Inserts a row for each current type whose name and type pair is not found in the
        /// database. New rows always start with LockType None, and Description is the short type name.
        /// </summary>
        private static void AddNewSystemObjectsToDatabase(IEnumerable<KeyValuePair<Pair<string,int>, Type>> currentSystemObjects, DictionaryMap<Pair<string, int>, object> databaseSystemObjects, ISession session)
        {
            foreach(KeyValuePair<Pair<string, int>, Type> pair in  currentSystemObjects)
            {
                Pair<string, int> key = pair.Key;
                SystemObjectsEntity systemObjectsEntity = (SystemObjectsEntity)databaseSystemObjects[key];

                if (systemObjectsEntity == null)
                {
                    //If is null it means that it doesn't exists in the database
                    systemObjectsEntity = new SystemObjectsEntity();
                    systemObjectsEntity.LockType = (int)SecurityEnums.SystemLockTypes.None;
                    systemObjectsEntity.Name = key.First;
                    systemObjectsEntity.Description = pair.Value.Name;
                    // The stored type is taken from the type itself through SystemObjectsHelper,
                    // not from the key's second value. The two are expected to agree.
                    systemObjectsEntity.SystemObjectType = (int)SystemObjectsHelper.GetSystemObjectType(pair.Value);
                    session.Save(systemObjectsEntity);
                }
                

            }
            

            
        }
        /// <summary>
        /// Name-based variant used by AddNewSystemObjectsListInDatabase. Each item's ToString is
        /// taken as the full system object name.
        /// </summary>
        private static void AddNewSystemObjectsToDatabase(IEnumerable currentSystemObjectsNames, IDictionary databaseSystemObjects, int systemObjectType, ISession session)
        {
            IEnumerator currentSystemObjectsNamesEnumerator = currentSystemObjectsNames.GetEnumerator();

            while (currentSystemObjectsNamesEnumerator.MoveNext())
            {
                string currentSystemObjectName = currentSystemObjectsNamesEnumerator.Current.ToString();
                SystemObjectsEntity systemObjectsEntity = (SystemObjectsEntity)databaseSystemObjects[currentSystemObjectName];

                if (systemObjectsEntity == null)
                {
                    //If is null it means that it doesn't exists in the database
                    systemObjectsEntity = new SystemObjectsEntity();
                    systemObjectsEntity.LockType = (int)SecurityEnums.SystemLockTypes.None;
                    systemObjectsEntity.Name = currentSystemObjectName;
                    // Description is the simple class name. For "A.B.Foo, Asm", the part before
                    // the comma is "A.B.Foo" and the text after its last dot is "Foo". A name with
                    // no dot gives the whole first part.
                    string splitedName = currentSystemObjectName.Split(',')[0];
                    systemObjectsEntity.Description = currentSystemObjectName.Substring(splitedName.LastIndexOf(".") + 1, splitedName.Length - splitedName.LastIndexOf(".")- 1);
                    systemObjectsEntity.SystemObjectType = systemObjectType;
                    session.Save(systemObjectsEntity);
                }


            }




        }

        /// <summary>
        /// Deletes from the database the system objects that no longer exist in the current assemblies.
        /// Cascade and enum system objects are never deleted.
        /// </summary>
        /// <param name="databaseSystemObjects">The system objects loaded from database</param>
        /// <param name="currentSystemObjects">The current system objects loaded from current assemblies versions</param>
        /// <param name="session">The session used to query sql</param>
        private static void DeleteNonExistentSystemObjectsFromDatabase(IEnumerable<KeyValuePair<Pair<string, int>, object>> databaseSystemObjects, DictionaryMap<Pair<string, int>, Type> currentSystemObjects, ISession session)
        {
            foreach(KeyValuePair<Pair<string, int>, object> pair in databaseSystemObjects)
            {
                Pair<string, int> pairKey = pair.Key;
                string name = pairKey.First;
                object objectValue = currentSystemObjects[pairKey];
                SystemObjectsEntity systemObjectsEntity = (SystemObjectsEntity)pair.Value;

                //Cascade and enum system objects are kept.
                if (systemObjectsEntity.SystemObjectType != 2 && 
                    systemObjectsEntity.SystemObjectType != 3 &&
                    objectValue == null)
                {
                        
                        // If there's no type, it means that the systemobject doesn't have any implementations anymore, so we'll delete it
                        // from the database
                        SystemObjectsEntity currentSystemObject = AXServerFactory.GetInstance().CreateSecurityDao().GetSystemObject(name);
                        session.Delete(currentSystemObject);
                    
                }
            }


        }

        /// <summary>
        /// Types that implement a system object interface but must never be registered as securable
        /// objects. They are keyed by full name.
        /// </summary>
        public DictionaryMap<string, Type> GetCommonExceptionSystemObjectList()
        {
            DictionaryMap<string, Type> exceptionSystemObjectList = new DictionaryMap<string, Type>();

            exceptionSystemObjectList.Add(typeof(GenericBaseEntity).FullName, typeof(GenericBaseEntity));
            exceptionSystemObjectList.Add(typeof(SystemObjectLockHistoryEntity).FullName, typeof(SystemObjectLockHistoryEntity));
            exceptionSystemObjectList.Add(typeof(ClientSessionsEntity).FullName, typeof(ClientSessionsEntity));
            //Don't show generic executable secure
            exceptionSystemObjectList.Add(typeof(AExecutableSecure).FullName, typeof(AExecutableSecure));
            exceptionSystemObjectList.Add(typeof(SystemObjectLocksEntity).FullName, typeof(SystemObjectLocksEntity));
            //Don't show EnumObject, it isn't an system object is a class of datatypes.
            exceptionSystemObjectList.Add(typeof(EnumObject).FullName, typeof(EnumObject));

            // Don't show UserSettingGroups, ApplicationSettings, UserSettings and UserSettingValues
            exceptionSystemObjectList.Add(typeof(UserSettingGroupsEntity).FullName, typeof(UserSettingGroupsEntity));
            exceptionSystemObjectList.Add(typeof(ApplicationSettingsEntity).FullName, typeof(ApplicationSettingsEntity));
            exceptionSystemObjectList.Add(typeof(UserSettingsEntity).FullName, typeof(UserSettingsEntity));
            exceptionSystemObjectList.Add(typeof(UserSettingValuesEntity).FullName, typeof(UserSettingValuesEntity));

            return exceptionSystemObjectList;
        }
        #endregion Methods
    }

}
