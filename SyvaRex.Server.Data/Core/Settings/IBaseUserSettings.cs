namespace SyvaRex.Server.Data.Core.Settings
{
	/// <summary>
	/// Classes that represent user settings, or a group of them, implement this interface.
	/// </summary>
	public interface IBaseUserSettings
	{
	}
}
