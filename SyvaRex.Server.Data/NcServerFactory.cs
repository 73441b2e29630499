namespace SyvaRex.Server.Data
{
	/// <summary>
	/// The server's concrete AXServerFactory, named by the DefaultApplicationProjectFactory setting.
	/// </summary>
	public class NcServerFactory : AXServerFactory
	{
		protected NcServerFactory()
		{
		}
	}
}
