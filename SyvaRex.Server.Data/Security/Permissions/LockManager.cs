using System;
using log4net;
using SyvaRex.NET.Common.Core.Reflection;
using SyvaRex.Server.Data.Core.Entity;
using SyvaRex.Server.Data.Security.Entity;
using SyvaRex.Server.Data.Security.Enum;
using SyvaRex.Server.Data.SystemData.Exceptions;

namespace SyvaRex.Server.Data.Security.Permissions
{
    /// <summary>
    /// Decides whether an object instance may be read or written under its configured lock type,
    /// and registers and releases locks.
    /// </summary>
    public class LockManager
    {
        private static readonly ILog _Log = LogManager.GetLogger(typeof(LockManager));
        private static readonly bool _LockingEnabled;
        private static readonly TimeSpan _LockTimeout;
        private static readonly LockManager _Instance = new LockManager();
        
        /// <summary>
        /// Settings are read once, on first use of the class. Changes made later do not take effect
        /// until the process restarts.
        /// </summary>
        static LockManager()
        {
            int lockTimeout = NcServerApplication.Settings.Security.LockTimeoutMinutes;

            // A timeout of 0 switches locking off even when LockingEnabled is true. _LockTimeout
            // then stays zero.
            if (lockTimeout == 0)
            {
                _LockingEnabled = false;
                return;
            }

            _LockingEnabled = NcServerApplication.Settings.Security.LockingEnabled;

            _LockTimeout = new TimeSpan(0, lockTimeout, 0);
        }

        private LockManager()
        {
        }

        /// <summary>
        /// Reads and returns singleton value.
        /// </summary>
        public static LockManager GetInstance
        {
            get
            {
                return _Instance;
            }
        }

        /// <summary>
        /// Checks if the system object is locked by another user
        /// </summary>
        /// <param name="systemObjectName"></param>
        /// <param name="idObjectInstance"></param>
        /// <param name="operationType"></param>
        /// <returns></returns>
        public int CheckLock(String systemObjectName, object idObjectInstance, int operationType)
        {
            _Log.Debug(" --- Entering CheckLock()...");

            if (!_LockingEnabled)
                return (int)SecurityEnums.SystemLockTypes.None;

            //Da li sistemski objekat moze/treba da se zakljuca
            int lockType = AXServerFactory.GetInstance().CreateSecurityDao().GetSystemObjectLockType(systemObjectName);

            if (lockType == (int)SecurityEnums.SystemLockTypes.None)
                return lockType;

            // Under optimistic locking, Read and Delete return here and no locks are looked up.
            if (lockType == (int)SecurityEnums.SystemLockTypes.Optimistic)
            {
                if (operationType == (int)SecurityEnums.SystemOperations.Read ||
                    operationType == (int)SecurityEnums.SystemOperations.Delete)
                    return lockType;
            }

            try
            {
                //Dohvaca zakljucavanja od strane drugih korisnika
                System.Collections.IList locksByOtherUsers = AXServerFactory.GetInstance().CreateSecurityDao().GetSystemObjectLocksByOther(systemObjectName, idObjectInstance);

                //Dohvaca zakljucavanja od strane trenutnog korisnika
                System.Collections.IList locksByCurrentUser = AXServerFactory.GetInstance().CreateSecurityDao().GetSystemObjectLocksByCurrentUser(systemObjectName, idObjectInstance);

                _Log.Debug(" --- Exiting CheckLock()...");


                //Da li zakljucan objekat od strane drugih korisnika(zakljucavanje je u ovom trenutku=nije isteklo)
                if (lockType == (int)SecurityEnums.SystemLockTypes.Pessimistic)
                {
                    //Ako je objekat zakljucan, a zakljucali ga drugi korisnici
                    if (locksByOtherUsers.Count > 0)
                    {
                       //Proverava da li je zakljucavanje isteklo
                        foreach (SystemObjectLocksEntity lockItem in locksByOtherUsers)
                        {
                            // Only locks newer than now minus the timeout block access. Example:
                            // with a 60-minute timeout, a lock taken 61 minutes ago is ignored.
                            if (lockItem.LockBegin.CompareTo(DateTime.Now.Subtract(_LockTimeout)) >= 0)
                            {
                                throw new SystemObjectLockedException(lockItem.SystemUser.Username + " [" + systemObjectName + ", id=" + idObjectInstance + "]");
                            }
                        }
                    }

                    //Ukoliko je operacija pisanja provera da li je clam nad objektom nadjacan
                    if (operationType.Equals((int)SecurityEnums.SystemOperations.Write) && locksByCurrentUser.Count == 0)
                    {
                        throw new ObjectLockClameOvertakenException("");
                    }
                }
                else if (lockType == (int)SecurityEnums.SystemLockTypes.Optimistic)
                {
                    //Ako trenutni korisnik nema zakljucavanje nad objektom
                    if (locksByCurrentUser.Count == 0)
                    {
                        throw new ObjectLockClameOvertakenException("");
                    }
                }
                else
                    throw new InvalidLockTypeException();
            }
            catch (Exception ex)
            {
                // The error is logged and then rethrown unchanged, so callers still get the
                // original exception type.
                _Log.Error(ex);
                throw;
            }

            return lockType;
        }

        /// <summary>
        /// Sets the lock over the object
        /// </summary>
        /// <param name="systemObjectName"></param>
        /// <param name="idObjectInstance"></param>
        public void LockObject(String systemObjectName, object idObjectInstance)
        {
            if (!_LockingEnabled)
                return;

            // The check is made as a Read, so under optimistic locking no existing locks are
            // looked up before the new lock is registered.
            int lockType = CheckLock(systemObjectName, idObjectInstance, (int)SecurityEnums.SystemOperations.Read);

            if (lockType == (int)SecurityEnums.SystemLockTypes.None)
                return;
            AXServerFactory.GetInstance().CreateSecurityDao().RegisterLock(systemObjectName, idObjectInstance);
        }

        public void ReleaseLocks(String systemObjectName, object idObjectInstance, bool otherUsers)
        {
            if (!_LockingEnabled)
                return;
            AXServerFactory.GetInstance().CreateSecurityDao().ReleaseLocks(systemObjectName, idObjectInstance, otherUsers);
        }
        
        /// <summary>
        /// The object name is the type's class plus assembly name, the name under which the lock
        /// was taken.
        /// </summary>
        public void ReleaseLocks(IGenericBaseEntity systemObject, bool otherUsers)
        {
            String systemObjectName = ReflectionManager.GetInstance().CreateClassPlusAssemblyName(systemObject.GetType());
            object idObjectInstance = systemObject.Id;
            ReleaseLocks(systemObjectName, idObjectInstance, otherUsers);
        }
    }
}
