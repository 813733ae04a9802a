using RestSharp;
using FendeDor.Exceptions;
using FendeDor.Helpers;
using FendeDor.Models;
using FendeDor.Properties;
using FendeDor.Security.Crypto;
using FendeDor.Security.Exceptions;
using FendeDor.Security.Helpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace FendeDor.Helpers
{
    public sealed class Connector
    {
        /// <summary>REST client</summary>
        private RestClient _client;

        /// <summary>Aes256 wrapper for REST client</summary>
        private Aes256RestClient _aes256Client;

        /// <summary>SErvice URL</summary>
        private string _serviceUrl;

        /// <summary>User name</summary>
        private string _userName;

        /// <summary>Password</summary>
        private string _password;

        /// <summary>Set up instance members used to perform requests</summary>
        public Connector()
        {

        }

        /// <summary>Singleton instance</summary>
        private static readonly Lazy<Connector> lazy = new Lazy<Connector>(() => new Connector());

        /// <summary>Singleton instance</summary>
        public static Connector Instance { get { return lazy.Value; } }

        /// <summary>Use client without auth</summary>
        private RestClient Client
        {
            get
            {
                if (_client == null || ServiceUrl != Settings.ServiceUrl)
                {
                    ServiceUrl = Settings.ServiceUrl;
                    _client = new RestClient(ServiceUrl);
                }

                // If credentials are different from settings, replace them
                if (UserName != Settings.UserName)
                    UserName = Settings.UserName;

                if (Password != Settings.Password)
                    Password = Settings.Password;

                return _client;
            }
        }

        /// <summary>Use aes client with auth</summary>
        private Aes256RestClient Aes256Client
        {
            get
            {
                if (_aes256Client == null)
                {
                    _aes256Client = new Aes256RestClient(Client);
                }

                return _aes256Client;
            }
        }

        /// <summary>Crypto aware all-in-one client</summary>
        public object ActiveClient
        {
            get
            {
                if (Properties.Settings.Default.EncryptRequest)
                {
                    return Aes256Client;
                }

                // else
                return Client;
            }
            set
            {
                if (value == null)
                {
                    // Reset both clients
                    _client = null;
                    _aes256Client = null;

                    // Also any unwanted setting reference
                    ServiceUrl = null;
                    UserName = null;
                    Password = null;
                }
                else if (value is RestClient && ActiveClient is RestClient)
                {
                    _client = (RestClient)value;
                }
                else if (value is Aes256RestClient && ActiveClient is Aes256RestClient)
                {
                    _aes256Client = (Aes256RestClient)value;
                }
                else
                {
                    // Could not determine client to adopt
                }
            }

        }

        /// <summary>Not null field containing onfigured service url</summary>
        private string ServiceUrl
        {
            get { return _serviceUrl ?? (_serviceUrl = Settings.ServiceUrl); }
            set { _serviceUrl = value; }
        }

        /// <summary>Not null field containing onfigured user name</summary>
        private string UserName
        {
            get { return _userName ?? (_userName = Settings.UserName); }
            set { _userName = value; }
        }

        /// <summary>Not null field containing onfigured password</summary>
        private string Password
        {
            get { return _password ?? (_password = Settings.Password); }
            set { _password = value; }
        }

        /// <summary>Dumps settings into private fields</summary>
        public void UpdateParameters()
        {
            // Both clients keep the address they were made with, so a new address needs new ones.
            if (ServiceUrl != Settings.ServiceUrl) ActiveClient = null;
            ServiceUrl = Settings.ServiceUrl;
            UserName = Settings.UserName;
            Password = Settings.Password;
        }

        /// <summary>Get total number of items in cache of requested type("Spam","Virus", "BadHeader", "Blocked")</summary>
        /// <param name="type">"Spam","Virus", "BadHeader", "Blocked"</param>
        /// <returns>Total of items in requested cache, an error flag, or null</returns>
        public async Task<int?> GetTotal(string type)
        {
            // If not configured, abort
            if (!Settings.IsConfigured()) return null;

            var request = new RestRequest("OutlookPlugin/l.php", Method.GET);
            request.AddQueryParameter("user", UserName);
            request.AddQueryParameter("pwd", Password);
            request.AddQueryParameter("Get", type);

            try
            {

                IRestResponse response;

                if (Properties.Settings.Default.EncryptRequest)
                {
                    response = await Aes256Client.ExecuteTaskAsync(request);
                }
                else
                {
                    response = await Client.ExecuteTaskAsync<string>(request);
                }

                ExceptionCentral.ValidateResponse(response, true, "");

                if (string.IsNullOrWhiteSpace(response.Content))
                    return null;

                // If the response can be parsed as an integer, that is the result
                // Otherwise something went wrong

                int responseInt;
                if (Int32.TryParse(response.Content.Trim(), out responseInt))
                    return responseInt;
            }
            // If InvalidCredentialsException has been thrown during the first auth of this outlook session
            // (Global.ThisIsTheVeryFirstAuth), FirstAuthOnOutlookOpeningWasSuccessful is set to false
            catch (Exception Ex)
            {
                if (Ex is InvalidCredentialsException)
                {
                    if (Global.ThisIsTheVeryFirstAuth)
                    {
                        Global.FirstAuthOnOutlookOpeningWasSuccessful = false;
                    }
                }

                if (!(Ex is RequestException))
                {
                    ExceptionCentral.HandleExceptions(Ex);
                }

                if (Ex is InvalidCredentialsException)
                {
                    return ExceptionCentral.IntegerFlagIndicatingWrongCredentials;
                }

                if (Ex is SecureConnectionFailedException)
                {
                    return ExceptionCentral.IntegerFlagIndicatingSecureConnectionFailed;
                }

                if (Ex is RequestException)
                {
                    return ExceptionCentral.IntegerFlagIndicatingRequestException;
                }

            }

            finally
            {
                // the first time has been taken care of - turn it to false
                Global.ThisIsTheVeryFirstAuth = false;
            }

            return null;
        }

        /// <summary>Private utility to send a command</summary>
        /// <param name="action">ConfirmSpam | ConfirmHam | Resend</param>
        /// <param name="mailId">Id of message</param>
        /// <exception cref="InvalidParametersException">Parameters is bad</exception>
        /// <exception cref="NotConfiguredException">Some settings are empty</exception>
        /// <exception cref="InvalidCredentialsException">Authentication failed</exception>
        /// <exception cref="RequestException">Request could not be completed</exception>
        private async Task ExecuteAction(string action, string mailId)
        {
            ExceptionCentral.ResetAllExceptionCounters();

            if (string.IsNullOrWhiteSpace(mailId))
                throw new InvalidParametersException();

            // If not configured, abort
            if (!Settings.IsConfigured())
                throw new NotConfiguredException();

            var request = new RestRequest("OutlookPlugin/action.php", Method.GET);
            request.AddQueryParameter("user", UserName);
            request.AddQueryParameter("pwd", Password);
            request.AddQueryParameter("Request", action);
            request.AddQueryParameter("MailId", mailId.Trim());

            IRestResponse response;

            if (Properties.Settings.Default.EncryptRequest)
            {
                response = await Aes256Client.ExecuteTaskAsync(request);
            }
            else
            {
                response = await Client.ExecuteTaskAsync<string>(request);
            }

            // Check for any exception occurred/error code

            if (response.StatusCode != HttpStatusCode.OK)
                throw new RequestException(response.ErrorException);

            if (string.IsNullOrWhiteSpace(response.Content))
                throw new RequestException();

            if (response.Content.Trim() == "KO:UserPwdError")
                throw new InvalidCredentialsException();

            if (response.Content.Trim() != "OK")
                throw new RequestException();
        }

        /// <summary>Get list of cached emails</summary>
        /// <param name="mailType">Type of cached emails</param>
        /// <exception cref="NotConfiguredException">Some settings are empty</exception>
        /// <exception cref="InvalidCredentialsException">Authentication failed</exception>
        /// <exception cref="RequestException">Request could not be completed</exception>
        /// <returns>List of emails, or null if the response could not be parsed</returns>
        public async Task<List<SpamEmail>> GetEmails(char mailType)
        {
            // If not configured, abort
            if (!Settings.IsConfigured())
                throw new NotConfiguredException();

            var request = new RestRequest("OutlookPlugin/cache.php", Method.GET);
            request.AddQueryParameter("user", UserName);
            request.AddQueryParameter("pwd", Password);
            request.AddQueryParameter("type", mailType.ToString());

            IRestResponse response;

            if (Properties.Settings.Default.EncryptRequest)
            {
                response = await Aes256Client.ExecuteTaskAsync(request);
            }
            else
            {
                response = await Client.ExecuteTaskAsync<string>(request);
            }

            // Check for any exception occurred/error code

            if (response.StatusCode != HttpStatusCode.OK)
                throw new RequestException(response.ErrorException);

            if (string.IsNullOrWhiteSpace(response.Content))
                throw new RequestException();

            if (response.Content.Trim() == "KO:UserPwdError")
                throw new InvalidCredentialsException();

            var emails = new List<SpamEmail>();

            try
            {
                var rows = response.Content.Trim().Split('\n');

                foreach (var row in rows)
                {
                    var components = row.Split('\t');

                    if (components.Length < 6)
                    {
                        // Skip this row
                        continue;
                    }

                    emails.Add(new SpamEmail
                    {
                        MailId = components[0],
                        ReceivedDate = DateTime.Parse(components[1]),
                        Sender = components[2],
                        RcptTo = components[3],
                        Subject = components[4],
                        Score = (components[5] != null && components[5] != String.Empty) ? Double.Parse(components[5].Replace(",", "."), CultureInfo.InvariantCulture) : 0
                    });
                }

                return emails;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>Get stats chart</summary>
        /// <exception cref="NotConfiguredException">Some settings are empty</exception>
        /// <exception cref="RequestException">Request could not be completed</exception>
        /// <returns>Image rappresenting the stats chart</returns>
        public async Task<Image> GetStatsChart()
        {
            // If not configured, abort
            if (!Settings.IsConfigured())
                throw new NotConfiguredException();

            var request = new RestRequest("OutlookPlugin/chart.php", Method.GET);
            request.AddQueryParameter("user", UserName);
            request.AddQueryParameter("pwd", Password);

            IRestResponse response;

            if (Properties.Settings.Default.EncryptRequest)
            {
                response = await Aes256Client.ExecuteTaskAsync(request);
            }
            else
            {
                response = await Client.ExecuteTaskAsync<string>(request);
            }

            // Check for any exception occurred/error code

            if (response.StatusCode != HttpStatusCode.OK)
                throw new RequestException(response.ErrorException);

            if (string.IsNullOrWhiteSpace(response.Content))
                throw new RequestException();

            // The image reads from its stream for as long as it lives, so the stream is left open.
            return Image.FromStream(new MemoryStream(response.RawBytes));
        }

        /// <summary>Get total number of Spam emails</summary>
        /// <returns>Total of cached spam emails</returns>
        public async Task<int?> GetSpamTotal()
        {
            return await GetTotal("Spam");
        }

        /// <summary>Get total number of Infected emails</summary>
        /// <returns>Total of cached infected emails</returns>
        public async Task<int?> GetInfectedTotal()
        {
            return await GetTotal("Virus");
        }

        /// <summary>Get total number of Broken emails</summary>
        /// <returns>Total of cached broken emails</returns>
        public async Task<int?> GetBrokenTotal()
        {
            return await GetTotal("BadHeader");
        }

        /// <summary>Get total number of Blocked emails</summary>
        /// <returns>Total of cached blocked emails</returns>
        public async Task<int?> GetBlockedTotal()
        {
            return await GetTotal("Blocked");
        }

        /// <summary>Send command to mark email as spam through REST client</summary>
        /// <param name="mailId">Id of message</param>
        /// <exception cref="InvalidParametersException">Parameters is bad</exception>
        /// <exception cref="NotConfiguredException">Some settings are empty</exception>
        /// <exception cref="InvalidCredentialsException">Authentication failed</exception>
        /// <exception cref="RequestException">Request could not be completed</exception>
        public async Task MarkAsSpam(string mailId)
        {
            await ExecuteAction("ConfirmSpam", mailId);
        }

        /// <summary>Send command to mark email as ham through REST client</summary>
        /// <param name="mailId">Id of message</param>
        /// <exception cref="InvalidParametersException">Parameters is bad</exception>
        /// <exception cref="NotConfiguredException">Some settings are empty</exception>
        /// <exception cref="InvalidCredentialsException">Authentication failed</exception>
        /// <exception cref="RequestException">Request could not be completed</exception>
        public async Task MarkAsNotSpam(string mailId)
        {
            await ExecuteAction("ConfirmHam", mailId);
        }

        /// <summary>Send command to deliver email through REST client</summary>
        /// <param name="mailId">Id of message</param>
        /// <exception cref="InvalidParametersException">Parameters is bad</exception>
        /// <exception cref="NotConfiguredException">Some settings are empty</exception>
        /// <exception cref="InvalidCredentialsException">Authentication failed</exception>
        /// <exception cref="RequestException">Request could not be completed</exception>
        public async Task DeliverEmail(string mailId)
        {
            await ExecuteAction("Resend", mailId);
        }
    }
}
