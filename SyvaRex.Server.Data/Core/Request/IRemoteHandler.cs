namespace SyvaRex.Server.Data.Core.Request
{
	/// <summary>
	/// Defines an atomic unit of work to be executed by a server. 
	/// The concrete implementation of the ServiceProvider must define the behaviour of the request. 
	/// </summary>
	public interface IRemoteHandler
	{
		/// <summary>
		/// Processes the request.
		/// </summary>
		IServiceProcessor ProcessRequest(IServiceProcessor serviceProcessor);
	}
}
