namespace SyvaRex.Server.Data.Core.Request
{
	/// <summary>
	/// Handles various aspects of process: security, locks, transaction, context, etc.
	/// </summary>
	public interface IServiceProcessor
	{
		/// <summary>
		/// Process this package: check security, handle Locks, etc.
		/// </summary>
		void Process();
	}
}
