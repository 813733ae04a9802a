using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using RestSharp;
using RestSharp.Authenticators;
using System.Security.Cryptography;
using System.Web;
using FendeDor.Security.Exceptions;

namespace FendeDor.Security.Crypto
{
    public class Aes256RestClient
    {
        RestClient client;
        string address;
        bool connected;
        readonly System.Threading.SemaphoreSlim sendLock = new System.Threading.SemaphoreSlim(1, 1);
        RSAtoPHPCryptography rsa;
        AEStoPHPCryptography aes;
        CookieContainer cookies;

        private bool simpleConnect = true;
        private string _sessionIdName = "Maia103";
        private string _sessionIdValue = "";

        public RestClient InnerRestClient
        {
            get
            {
                return this.client;
            }
        }

        public Aes256RestClient(RestClient restClient)
        {
            this.client = restClient;
            this.cookies = new CookieContainer();
            this.connected = false;
            this.rsa = new RSAtoPHPCryptography();
            this.aes = new AEStoPHPCryptography();
        }

        public string PHPScriptLocation
        {
            get
            {
                return this.address;
            }
        }

        public bool SecureConnectionEstablished
        {
            get
            {
                return this.connected;
            }
        }

        public bool OKToSend
        {
            get
            {
                return this.sendLock.CurrentCount > 0;
            }
        }

        string Resource = "";

        public void SetRemotePhpScriptLocation(string resource)
        {
            this.Resource = resource;
            this.address = this.client.BaseUrl + "/" + this.Resource;
        }

        public async Task<bool> SetSecurePhpConnection()
        {
            if (String.IsNullOrEmpty(this.address))
            {
                throw new Exception("Script path to PHP script has not been set.");
            }

            var request = new RestRequest(this.Resource, Method.POST);
            request.AddParameter("getkey", "y");
            this.client.CookieContainer = this.cookies;

            var response = await this.client.ExecuteTaskAsync<string>(request);
            if (response.StatusCode != HttpStatusCode.OK) return false;
            var cert = response.Content;
            if (cert == "")
            {
                return false;
            }

            this.rsa.LoadCertificateFromString(cert);

            this.aes.GenerateRandomKeys();
            var key = Utility.ToUrlSafeBase64(this.rsa.Encrypt(this.aes.EncryptionKey));
            var iv = Utility.ToUrlSafeBase64(this.rsa.Encrypt(this.aes.EncryptionIV));

            request = new RestRequest(this.Resource, Method.POST);
            request.AddParameter("key", key);
            request.AddParameter("iv", iv);

            response = await this.client.ExecuteTaskAsync<string>(request);

            // We don't want to encrypt the error if the required integrity is not fulfilled...
            if (response.StatusCode != HttpStatusCode.OK) return false;

            var result = response.Content;


            this.connected = (this.aes.Decrypt(result) == "AES OK");

            return this.connected;
        }

        // Before sending, the parameters are encrypted

        bool decryptResponse = false;

        public async Task<IRestResponse> ExecuteTaskAsync(IRestRequest request)
        {
            // One request at a time: a second caller waits without holding its thread, and the
            // request is freed on every way out, also when it throws.
            await this.sendLock.WaitAsync();

            try
            {
                if (this.Resource != request.Resource)
                {
                    // disconnect and reset url
                    if (!simpleConnect)
                    {
                        bool disconnected = await this.CloseConnection();
                        if (!disconnected)
                        {
                            throw new SystemException("Cannot close secure connection.");
                        }

                    }
                    this.SetRemotePhpScriptLocation(request.Resource);
                }

                if (!this.connected)
                {
                    this.connected = await SetSecurePhpConnection();
                }

                if (!this.connected)
                {
                    throw new SecureConnectionFailedException();
                }

                // Store original parameters
                List<Parameter> originalParameters = new List<Parameter>();

                foreach (var parameter in request.Parameters)
                {
                    originalParameters.Add(new Parameter(parameter.Name, parameter.Value, parameter.Type));
                }

                // encipher parameters
                foreach (var parameter in request.Parameters)
                {
                    parameter.Value = this.aes.Encrypt(parameter.Value.ToString());
                }

                var response = await this.client.ExecuteTaskAsync(request);

                // We may receive an error (because of integrity or actual error)
                // Because we are using a new connection for each query then this server error does not break anything
                // (If we're not using cookies, this happens because the iv should not be reused non decrypted responses...)
                // (If we're not using cookies, this also happens when theres an Integrity check not fulfilled)
                // (Because client does check for success before decrypting)

                // With session cookies, variable key is modified for the PHP script when there's a new client ip, host, etc.

                if (this._sessionIdName != "")
                {
                    string serverSessionId = this.cookies.GetCookies(new Uri(this.address))[this._sessionIdName].Value;

                    if (this._sessionIdValue == "")
                    {
                        this._sessionIdValue = serverSessionId;
                    }
                    else
                    {

                        if (this._sessionIdValue != serverSessionId)
                        {
                            this.connected = await this.SetSecurePhpConnection();
                            if (!this.connected)
                            {
                                throw new SecureConnectionFailedException();
                            }

                            this._sessionIdValue = serverSessionId;

                            // Encipher paramenters again
                            foreach (var parameter in originalParameters)
                            {
                                parameter.Value = this.aes.Encrypt(parameter.Value.ToString());
                            }

                            // Re-fill request parameters
                            request.Parameters.Clear();
                            request.Parameters.AddRange(originalParameters);

                            response = await this.client.ExecuteTaskAsync(request);
                        }
                    }
                }

                this.cookies.GetCookies(new Uri(this.address))[this._sessionIdName].Expired = true;

                if (decryptResponse)
                {
                    response.Content = this.aes.Decrypt(response.Content);
                }

                return response;
            }
            finally
            {
                this.sendLock.Release();
            }
        }

        public async Task<bool> CloseConnection()
        {
            if (this.connected)
            {
                var request = new RestRequest(this.Resource, Method.POST);

                request.AddParameter("data", this.aes.Encrypt("CLOSE CONNECTION"));

                var response = await this.client.ExecuteTaskAsync(request);

                var result = response.Content;
                // With cookies, the address of the script is the same at all times,
                // there is no need to close session

                this.connected = (this.aes.Decrypt(result) != "DISCONNECTED");
            }

            return (!this.connected);
        }

    }
}
