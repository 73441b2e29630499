namespace SyvaRex.Server.Data.Security.Permissions
{
	/// <summary>
	/// Marker of the processors that take part in permission and lock handling.
	/// </summary>
	public interface ISecureLockProcessor
	{
	}
}
