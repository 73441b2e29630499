/*
 * Base for secured objects that keep a list of object instances to lock. Subclasses register each
 * instance with AddLockData, naming it by its class and assembly. LockObject, CheckLocks and
 * ReleaseLocks then walk that list in insertion order. Each entry with a non-null instance id is
 * passed to the LockManager singleton.
 */
using System;
using System.Collections;
using SyvaRex.NET.Common.Core.Reflection;
using SyvaRex.Server.Data.SystemData.DTO;

namespace SyvaRex.Server.Data.Security.Permissions
{
    public abstract class ALockableSecure : ASecure
    {
        #region Fields

        /// <summary>
        /// Created once per object and never replaced. GetLockData returns this same list, so a
        /// caller that adds to it changes what gets locked.
        /// </summary>
        private readonly IList _LockData = new ArrayList();

        #endregion Fields

        #region Constructors and Destructors

        protected ALockableSecure()
        {
        }

        #endregion Constructors and Destructors

        #region Methods

        protected void AddLockData(Type type, object idObjectInstance)
        {
            // Adding the same type and id twice creates two entries, so each lock call is made
            // twice for that instance.
            _LockData.Add(new LockDTO(ReflectionManager.GetInstance().CreateClassPlusAssemblyName(type), idObjectInstance, true));
        }

        public void LockObject()
        {
            // Entries with a null instance id are skipped, so registering one does nothing here.
            foreach (LockDTO lockDto in GetLockData())
            {
                if (lockDto.IdObjectInstance != null)
                    LockManager.GetInstance.LockObject(lockDto.SystemObjectName, lockDto.IdObjectInstance);
            }
        }

        /// <summary>
        /// The operationType value is passed unchanged to LockManager.CheckLock for every entry
        /// that has an id.
        /// </summary>
        public void CheckLocks(int operationType)
        {
            foreach (LockDTO lockDto in GetLockData())
            {
                if (lockDto.IdObjectInstance != null)
                    LockManager.GetInstance.CheckLock(lockDto.SystemObjectName, lockDto.IdObjectInstance, operationType);
            }
        }

        /// <summary>
        /// As in CheckLocks, entries with a null instance id are skipped, and so are those whose id
        /// is an empty string.
        /// </summary>
        public void ReleaseLocks()
        {
            foreach (LockDTO lockDto in GetLockData())
            {
                if (lockDto.IdObjectInstance != null && !lockDto.IdObjectInstance.Equals(string.Empty))
                    LockManager.GetInstance.ReleaseLocks(lockDto.SystemObjectName, lockDto.IdObjectInstance, lockDto.AllUsers);
            }
        }


        #endregion Methods

        #region Lock Data

        public IList GetLockData()
        {
            return _LockData;
        }

        #endregion Lock Data
    }

}
