/*
 * Combines the service processor contract with a lock check per operation type.
 */
using SyvaRex.Server.Data.Core.Request;

namespace SyvaRex.Server.Data.Security.Permissions
{
	public interface IWriteLockChecking : ISecureLockProcessor, IServiceProcessor
	{
		void CheckLocks(int operationType);
	}
}
