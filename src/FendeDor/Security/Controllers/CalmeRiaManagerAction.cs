/*
 * Fetches email details and blacklists senders or domains through the connector's active REST
 * client, sending the stored user name and password as query parameters. Both requests require
 * configured settings. Each picks the AES-256 client or the plain client by its runtime type, then
 * turns the server reply into an HTML page or checked text. The constructor sets the details page
 * path and creates an email viewer form for callers to use.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Win32;

using FendeDor.Security.Types;
using static FendeDor.Helpers.Connector;
using static FendeDor.Security.Exceptions.ExceptionCentral;

using System.Net.Mail;
using RestSharp;
using FendeDor.Security.Helpers;
using FendeDor.Security.Forms;
using FendeDor.Security.Crypto;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using FendeDor.Helpers;
using FendeDor.Exceptions;

namespace FendeDor.Security.Controllers
{
	public sealed class CalmeRiaManagerAction
	{
		public string WebPageUrl { get; set; }
		public frmEmailViewer emailViewer;

		public CalmeRiaManagerAction()
		{
			// getEmailDetails builds its request from WebPageUrl, so changing this value changes
			// where the details request goes.
			WebPageUrl = "OutlookPlugin/eMailDetails.php";
			emailViewer = new frmEmailViewer();
		}

		/// <summary>
		/// Gets the raw content of the email details page and wraps it in an HTML document
		/// </summary>
		/// <param name="emailId">The id of the email</param>
		/// <param name="emailType">The type of the email</param>
		/// <returns>The HTML document with the page content</returns>
		public async Task<string> getEmailDetails(string emailId, EmailType emailType)
		{
			if (!Settings.IsConfigured())
				throw new NotConfiguredException();

			RestSharp.RestRequest request = new RestSharp.RestRequest(this.WebPageUrl, Method.GET);
			// Only Spam contacts the server; Blocked, Corrupted and any other type return an empty
			// string without sending a request.
			switch (emailType)
			{
				case EmailType.Spam:
					request.AddQueryParameter("user", Settings.UserName);
					request.AddQueryParameter("pwd", Settings.Password);
					request.AddQueryParameter("MailId", emailId);

					IRestResponse response;

					// ActiveClient is cast by its runtime type so the matching ExecuteTaskAsync
					// runs; a client of any other type makes the RestClient cast throw
					// InvalidCastException.
					if (Connector.Instance.ActiveClient is Aes256RestClient)
					{
						response = await ((Aes256RestClient)Connector.Instance.ActiveClient).ExecuteTaskAsync(request);
					}
					else
					{
						response = await ((RestClient)Connector.Instance.ActiveClient).ExecuteTaskAsync(request);
					}

					// The reply is trimmed before the comparison, so the credential error marker
					// still matches with surrounding whitespace; any other reply is wrapped as
					// HTML without further checks.
					if (response.Content.Trim() == "KO:UserPwdError")
						throw new InvalidCredentialsException();

					HtmlHelper h = new HtmlHelper();
					// The page content is inserted as is into a padded div between the helper's
					// HTML prefix and postfix.
					return h.getHtmlPrefix() + "<div id=\"myContainer\" style=\"padding-right:22px\">" + response.Content + "</div>" + h.getHtmlPostfix();

				case EmailType.Blocked:
					return "";
				case EmailType.Corrupted:
					return "";
				default:
					return "";
			}
		}

		/// <summary>
		/// Asks the server to blacklist the sender address or domain of an email and returns the
		/// raw response body once ValidateResponse has accepted it.
		/// </summary>
		public async Task<string> AddToBlacklist(string emailId, EmailType emailPart)
		{
			// A type other than EmailAddress or DomainName returns an empty string before the
			// settings check, so that case never throws NotConfiguredException.
			if (emailPart != EmailType.EmailAddress && emailPart != EmailType.DomainName)
			{
				return "";
			}

			if (!Settings.IsConfigured())
				throw new NotConfiguredException();

			RestSharp.RestRequest request = new RestSharp.RestRequest("OutlookPlugin/wblist.php", Method.GET);
			request.AddQueryParameter("user", Settings.UserName);
			request.AddQueryParameter("pwd", Settings.Password);
			request.AddQueryParameter("MailId", emailId);
			request.AddQueryParameter("action", emailPart == EmailType.EmailAddress ? "blacklistaddress" : "blacklistdomain");

			IRestResponse response;

			if (Connector.Instance.ActiveClient is Aes256RestClient)
			{
				response = await ((Aes256RestClient)Connector.Instance.ActiveClient).ExecuteTaskAsync(request);
			}
			else
			{
				response = await ((RestClient)Connector.Instance.ActiveClient).ExecuteTaskAsync(request);
			}

			ValidateResponse(response, true, "");

			return response.Content;
		}

		/// <summary>
		/// Closes the optional wait form first, so it is no longer open when the exception is
		/// reported, then passes the message and flag on to ExceptionCentral.HandleExceptions.
		/// </summary>
		public void handleExceptions(Exception Ex, Forms.frmWait waitMessage = null, string genericExceptionMessage = "", bool handleGenericException = true)
		{
			if (waitMessage != null)
			{
				waitMessage.Close();
			}
			HandleExceptions(Ex, genericExceptionMessage, handleGenericException);
		}
	}
}
