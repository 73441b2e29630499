namespace SyvaRex.Server.Data.Core.Request
{
	/// <summary>
	/// Interface for RequestSessions Factories.
	/// </summary>
	public interface IRequestContextFactory
	{
		/// <summary>
		/// Any subclass should define the way it creates and/or reuses an already
		/// instantiated RequestSession.
		/// </summary>
		///<returns>
		/// RequestSession.
		/// </returns>
		IRequestContext CreateRequestContext();
	}
}
