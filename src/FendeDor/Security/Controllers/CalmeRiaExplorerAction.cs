using Microsoft.Win32;
using RestSharp;
using System;
using System.Text;
using System.Threading.Tasks;
using FendeDor.Helpers;
using FendeDor.Exceptions;
using FendeDor.Security.Exceptions;
using FendeDor.Security.Crypto;
using System.Windows.Forms;
using static FendeDor.Helpers.Connector;

namespace FendeDor.Security.Controllers
{
	public sealed class CalmeRiaExplorerAction
	{
		/// <summary>
		/// Disables CalmeRia Explorer automatic reload
		/// </summary>
		public void PauseReloadTimer()
		{
			var explorerForm = (Explorer)System.Windows.Forms.Application.OpenForms["Explorer"];

			explorerForm.ResetUI();
			explorerForm.ExplorerReloadTimer.Stop();
		}

		/// <summary>
		/// Enables CalmeRia Explorer periodic reload
		/// </summary>
		public void ResumeReloadTimer()
		{
			var explorerForm = (Explorer)System.Windows.Forms.Application.OpenForms["Explorer"];

			// The pane's own handler, removed first, so a timer resumed many times reloads once a tick.
			explorerForm.ExplorerReloadTimer.Tick -= explorerForm.ReloadTimer_Tick;
			explorerForm.ExplorerReloadTimer.Tick += explorerForm.ReloadTimer_Tick;

			explorerForm.ExplorerReloadTimer.Interval = (int)TimeSpan.FromMinutes(Settings.UpdateInterval).TotalMilliseconds;
			explorerForm.ExplorerReloadTimer.Start();
		}

		/// <summary>
		/// Creates a file containing the username and password encrypted with an unique token
		/// </summary>
		/// <returns>The flag to indicate if the file has been succesfully created</returns>
		public async Task<bool> CreateFileStoringCredentials(Guid uniqueToken)
		{
			if (!Settings.IsConfigured())
				throw new NotConfiguredException();

			RestSharp.RestClient client = new RestSharp.RestClient(Settings.ServiceUrl);
			RestSharp.RestRequest request = new RestSharp.RestRequest("xlogin.php", Method.POST);

			request.AddParameter("username", Settings.UserName);
			request.AddParameter("pwd", Settings.Password);
			IRestResponse response;
			try
			{
				response = await client.ExecuteTaskAsync(request);
			}
			catch (Exception Ex)
			{
				ExceptionCentral.HandleExceptions(Ex, "", true);
				return false;
			}
			var cookies = response.Cookies;

			request = new RestSharp.RestRequest("OutlookPlugin/secureautologin.php", Method.GET);
			request.AddQueryParameter("user", Settings.UserName);
			request.AddQueryParameter("pwd", Settings.Password);
			string token = uniqueToken.ToString().Replace("-", "");
			request.AddQueryParameter("token", token);

			string cookiePrefix = "calmeriacookie_";

			foreach (var cookie in cookies)
			{
				request.AddQueryParameter(cookiePrefix + cookie.Name, cookie.Value);
			}

			try
			{
				if (Connector.Instance.ActiveClient is Aes256RestClient)
				{
					response = await ((Aes256RestClient)Connector.Instance.ActiveClient).ExecuteTaskAsync(request);
				}
				else
				{
					response = await ((RestClient)Connector.Instance.ActiveClient).ExecuteTaskAsync(request);
				}

				// Let the main application check the response
				ExceptionCentral.ValidateResponse(response, false, "TOKEN_FILE_SUCCESFULLY_CREATED");
			}
			catch (Exception Ex)
			{
				ExceptionCentral.HandleExceptions(Ex, "", true);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns the value of the unique token encrypted 
		/// </summary>
		/// <returns>The encrypted token value</returns>
		public string EncryptToken(Guid uniqueToken)
		{
			if (!Settings.IsConfigured())
				throw new NotConfiguredException();

			string uniqueTokenValue = uniqueToken.ToString().Replace("-", "");
			string EncryptionKey = "YOUR_32_BYTE_ENCRYPTION_KEY_HERE";
			string IV = "YOUR_16_BYTE_IV_";

			byte[] aKeyBytes = Encoding.UTF8.GetBytes(EncryptionKey);
			byte[] aIvBytes = Encoding.UTF8.GetBytes(IV);

			EncryptionKey = Convert.ToBase64String(aKeyBytes);
			IV = Convert.ToBase64String(aIvBytes);

			AEStoPHPCryptography crypto = new AEStoPHPCryptography(EncryptionKey, IV);
			return crypto.Encrypt(uniqueTokenValue);
		}
	}
}
