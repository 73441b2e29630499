using System;
using System.Configuration;
using System.Runtime.Remoting;
using log4net.Config;
using SyvaRex.NET.Common.Security;
using SyvaRex.Server.Data.Security.Permissions;
using SyvaRex.Server.Data.Security.Settings;
using SyvaRex.Server.Data.Settings;

namespace SyvaRex.Server.Data
{
	/// <summary>
	/// Class to be instanciated for running the server.
	/// </summary>
	public class NcServerApplication
	{
		public void Run()
		{
			// The default configuration file name is resolved against the application base
			// directory.
			Run("SyvaRex.Server.DummyStartApplication.exe.config");
		}
		public void Run(string filename)
		{
			// The file path is the base directory followed by filename, so filename must be
			// relative to it.
			RemotingConfiguration.Configure(AppDomain.CurrentDomain.BaseDirectory + filename, false);
			// log4net reads its settings from the application configuration file.
			XmlConfigurator.Configure();
			
			// Registers the services provided by AX Server
			AXServerFactory.Register();

			// Ensures the existence of Security system objects:
			SystemObjectsManager.GetInstance().UpdateSystemObjects();

			// Store security and user settings:
			SettingsManager.GetInstance().UpdateApplicationSettings();
			// Application settings are stored before user settings.
			SettingsManager.GetInstance().UpdateUserSettings();

			//Initializes the database connections with NHibernate's configuration
			AXServerFactory.GetInstance().CreateRequestContext();

			//Configures the private key and session key providers from the configured key files
			Cryptography.GetInstance().ConfigurePrivateAndSessionProviders(ConfigurationManager.AppSettings.Get("PrivateKeyFile"), ConfigurationManager.AppSettings.Get("SessionKeyFile"));

			//Server application has started up and is ready.
			_IsServerReady = true;
		}

		private static ApplicationSettings _Settings;
		/// <summary>
		/// Returns the instance containing the server's settings.
		/// </summary>
		public static ApplicationSettings Settings
		{
			get
			{
				if (_Settings == null)
				{
					// The settings are loaded on first access and cached; the setter can replace
					// the cached instance.
					_Settings = (ApplicationSettings) SettingsManager.GetInstance().GetApplicationSettings(typeof (ApplicationSettings));
				}
				return _Settings;
			}
			set {_Settings = value;}
		}

		/// <summary>
		/// This is set only after every start-up step in Run returns; an exception in any step
		/// leaves it false.
		/// </summary>
		private static bool _IsServerReady;
		/// <summary>
		/// Returns true if the server has been completely loaded.
		/// </summary>
		public static bool IsServerReady
		{
			get {return _IsServerReady;}
		}
	}
}
