/*
 * Base for secured objects that can be executed. Constructing any subclass queues an Execute
 * permission check for the instance's runtime type in the permission list inherited from ASecure.
 */
using SyvaRex.Server.Data.Core.Entity;
using SyvaRex.Server.Data.Security.Enum;

namespace SyvaRex.Server.Data.Security.Permissions
{
    public abstract class AExecutableSecure : ASecure, IExecutableObject
    {
        #region Constructors and Destructors

        protected AExecutableSecure()
            : base() 
        {
            // Uses GetType, so the check names the concrete subclass, not AExecutableSecure.
            AddExecutePermissionToCheck(this);
        }
        /// <summary>
        /// Subclasses can call this again to queue checks for other executable objects.
        /// </summary>
        protected void AddExecutePermissionToCheck(IExecutableObject executableObject)
        {
            PermissionDataList.Add(CreateCheckPermission(executableObject.GetType(), (int)SecurityEnums.SystemOperations.Execute));
        }
        #endregion Constructors and Destructors
    }
}
