/*
 * Combines the service processor contract with one step that checks permission.
 */
using SyvaRex.Server.Data.Core.Request;

namespace SyvaRex.Server.Data.Security.Permissions
{
	public interface ISecure : ISecureLockProcessor, IServiceProcessor
	{
		void CheckPermission();
	}
}
