/*
 * Supports the options page. It checks credentials by asking the connector for the spam total and
 * copies values between an OptionsPageCache and Settings. A restore resets the exception counters,
 * writes each cached field back to Settings and then calls UpdateParameters so the connector uses
 * the new values.
 */
using System;
using System.Windows.Forms;

using FendeDor.Helpers;
using FendeDor.Security.Forms;
using FendeDor.Security.Types;
using static FendeDor.Helpers.Connector;
using System.Threading.Tasks;
using FendeDor.Security.Helpers;

namespace FendeDor.Security.Controllers
{
	public static class CalmeRiaOptionsPageAction
	{
		public static async Task<bool> CredentialsAreNotValid()
		{
			int? spamTotal = await Instance.GetSpamTotal();			
			// Only the sentinel value from ExceptionCentral marks the credentials as wrong; a null
			// total or any other number counts as valid.
			return spamTotal == Exceptions.ExceptionCentral.IntegerFlagIndicatingWrongCredentials;
		}

		public static void restoreInitialSettingsValues(OptionsPageCache optionsPageInitialValues)
		{
			Exceptions.ExceptionCentral.ResetAllExceptionCounters();

			Settings.UserName = optionsPageInitialValues.UserInput;
			Settings.Password = optionsPageInitialValues.PassInput;
			Settings.ShowInfected = optionsPageInitialValues.InfectedCheckbox;
			Settings.ShowBroken = optionsPageInitialValues.BrokenCheckbox;
			Settings.ShowBlocked = optionsPageInitialValues.BlockedCheckbox;
			// The cast drops the fraction of the decimal timer value, so 2.7 becomes 2.
			Settings.UpdateInterval = (int)optionsPageInitialValues.TimerInput;

			Instance.UpdateParameters();
		}

		public static void UpdateCache(OptionsPageCache cache, string username, string password, bool infectedFlag, bool brokenFlag, bool blockedFlag, decimal updateInterval)
		{
			cache.UserInput = username;
			cache.PassInput = password;
			cache.InfectedCheckbox = infectedFlag;
			cache.BrokenCheckbox = brokenFlag;
			cache.BlockedCheckbox = blockedFlag;
			cache.TimerInput = updateInterval;
		}

		public async static Task CheckCredentials(Credentials credentials)
		{            
            credentials.AreNotValid = await CredentialsAreNotValid();
		}

		public static async Task<bool> UsernameAndOrPasswordAreWrong(Credentials credentials)
		{
			return await CredentialsAreNotValid();
		}
	}
}
