/*
 * Declares a check of locks for an integer-coded operation type.
 */
namespace SyvaRex.Server.Data.Security.Permissions
{
	public interface IDeleteLockChecking
	{
		void CheckLocks(int operationType);
	}
}
