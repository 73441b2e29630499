namespace SyvaRex.Server.Data.Core.Request
{
	/// <summary>
	/// Defines the operations to be performed using both lock and remote handling.
	/// </summary>
	public interface IReleasingLockRemoteHandler : IRemoteHandler
	{
		/// <summary>
		/// Executes release of the data's lock in the server.
		/// </summary>
		void ReleaseLock();
	}
}
