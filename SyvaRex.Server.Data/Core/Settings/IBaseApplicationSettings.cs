namespace SyvaRex.Server.Data.Core.Settings
{
	/// <summary>
	/// Classes that wish to represent server settings must implement this interface.
	/// </summary>
	public interface IBaseApplicationSettings
	{
		#region Public methods

		/// <summary>
		/// Saves the Server instance that implements IBaseSettings to an xml file.
		/// </summary>
		void Save();

		/// <summary>
		/// Reloads the contents of the Server instance that implements IBaseSettings from an xml file.
		/// </summary>
		void Reload();

		#endregion
	}
}
