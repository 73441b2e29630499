using SyvaRex.Server.Data.Core.Entity;

namespace SyvaRex.Server.Data.Security.Permissions
{
    /// <summary>
    /// Base for executable actions. Every instance queues an execute permission check for its own
    /// runtime type as soon as it is constructed.
    /// </summary>
    public abstract class AExecutableSecure : ASecure, IExecutableObject
    {
        #region Constructors and Destructors

        protected AExecutableSecure()
            : base() 
        {
            AddExecutePermissionToCheck(this);
        }
        /// <summary>
        /// The value 4 passed to CreateCheckPermission is the operation type used for execute
        /// checks.
        /// </summary>
        protected void AddExecutePermissionToCheck(IExecutableObject executableObject)
        {
            PermissionDataList.Add(CreateCheckPermission(executableObject.GetType(), 4));
        }
        #endregion Constructors and Destructors
    }
}
