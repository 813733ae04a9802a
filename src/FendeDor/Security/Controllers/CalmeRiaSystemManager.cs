/*
 * Tracks whether the OS is suspended by subscribing to SystemEvents.PowerModeChanged. Enabling and
 * disabling set the shared static status and flag together. SystemStatus is NotDetected while
 * detection is off, Normal after enabling or a resume, and Suspended after a suspend.
 */
using Microsoft.Win32;
using FendeDor.Security.Types;

namespace FendeDor.Security.Controllers
{
	public static class CalmeRiaSystemManager
	{
		private static bool _powerModeDetectionEnabled = false;
		private static OsStatus _systemStatus = OsStatus.NotDetected;

		public static OsStatus SystemStatus
		{
			get
			{
				return _systemStatus;
			}
		}

		public static bool PowerModeDetectionEnabled()
		{
			return _powerModeDetectionEnabled;
		}

		public static void EnablePowerModeDetection()
		{
			// Each call adds one more subscription, and each DisablePowerModeDetection call
			// removes one.
			SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;
			_systemStatus = OsStatus.Normal;
			_powerModeDetectionEnabled = true;
		}

		public static void DisablePowerModeDetection()
		{
			SystemEvents.PowerModeChanged -= SystemEvents_PowerModeChanged;
			_systemStatus = OsStatus.NotDetected;
			_powerModeDetectionEnabled = false;
		}

		private static void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
		{
			// Other modes, such as StatusChange, leave the status unchanged.
			switch (e.Mode)
			{
				case PowerModes.Resume:
					_systemStatus = Security.Types.OsStatus.Normal;
					break;

				case PowerModes.Suspend:
					_systemStatus = Security.Types.OsStatus.Suspended;
					break;
			}
		}

		public static void ResetConnection()
		{
			var connection = FendeDor.Helpers.Connector.Instance.ActiveClient;

			if (connection is Crypto.Aes256RestClient)
			{
				Crypto.Aes256RestClient rcon = (Crypto.Aes256RestClient)connection;
				rcon = null;				
			}
		}
	}
}
