namespace SyvaRex.Server.Data.Core.Entity
{
	/// <summary>
	/// Marker of executable system objects; SystemObjectsHelper classifies a type by it.
	/// </summary>
	public interface IExecutableObject
	{
	}
}
