// Stand-in for the CalmeRia server (not the real PHP scripts): serves the OutlookPlugin scripts
// the add-in calls, from the messages in data.tsv, with sessions by cookie and the AES/RSA
// parameter encryption; changes are kept in memory.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.OpenSsl;

namespace CalmeRiaServer
{
    public class Message
    {
        public char Kind;
        public string Id, Date, Sender, RcptTo, Subject, Score, Body;
    }

    public class Server
    {
        private const string SessionCookie = "Maia103";
        private const string PortalCookie = "calmeria_portal";
        private const string Marker = "^&!!auto#login#placeholder!!&^";
        // Key and IV with which the add-in encrypts the portal token (CalmeRiaExplorerAction.EncryptToken).
        private static readonly byte[] TokenKey = Encoding.UTF8.GetBytes("YOUR_32_BYTE_ENCRYPTION_KEY_HERE");
        private static readonly byte[] TokenIV = Encoding.UTF8.GetBytes("YOUR_16_BYTE_IV_");

        private readonly HttpListener listener = new HttpListener();
        private readonly string basePath, user, password, folder, tokenFolder;
        private readonly List<Message> messages;
        private readonly Dictionary<string, byte[][]> sessions = new Dictionary<string, byte[][]>();
        private readonly HashSet<string> portalSessions = new HashSet<string>(), blacklist = new HashSet<string>();
        private readonly AsymmetricKeyParameter privateKey;
        private readonly string certificate;

        public string ServiceUrl { get; }
        public int Version { get; set; }

        public Server(string serviceUrl, string user, string password, int version, string folder = null)
        {
            var uri = new Uri(serviceUrl);
            ServiceUrl = serviceUrl.TrimEnd('/');
            basePath = uri.AbsolutePath.TrimEnd('/') + "/";
            this.user = user;
            this.password = password;
            Version = version;
            this.folder = folder ?? AppDomain.CurrentDomain.BaseDirectory;
            tokenFolder = Path.Combine(Path.GetTempPath(), "calmeria-tokens-" + uri.Port);
            Directory.CreateDirectory(tokenFolder);
            messages = File.ReadAllLines(Path.Combine(this.folder, "data.tsv"))
                .Where(l => l.Length > 0 && !l.StartsWith("#"))
                .Select(l => l.Split('\t'))
                .Select(f => new Message { Kind = f[0][0], Id = f[1], Date = f[2], Sender = f[3], RcptTo = f[4], Subject = f[5], Score = f[6], Body = f[7] })
                .ToList();
            certificate = File.ReadAllText(Path.Combine(this.folder, "server.crt"));
            using (var reader = new StringReader(File.ReadAllText(Path.Combine(this.folder, "server.key"))))
                privateKey = (AsymmetricKeyParameter)new PemReader(reader).ReadObject();
            // Only the port of serviceUrl is used, and the listener binds loopback whatever host
            // the URL names, whereas a server at that URL answers on the host it names.
            listener.Prefixes.Add("http://127.0.0.1:" + uri.Port + "/");
        }

        public void Start()
        {
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await listener.GetContextAsync(); }
                    catch (Exception) { return; }
                    var _ = Task.Run(() => Serve(context));
                }
            });
        }

        public void Stop() => listener.Close();

        public IEnumerable<Message> Cached(char kind)
        {
            lock (messages) return messages.Where(m => m.Kind == kind).ToList();
        }

        private void Serve(HttpListenerContext context)
        {
            byte[] body;
            string contentType = "text/plain; charset=utf-8";
            context.Response.StatusCode = 200;
            try
            {
                var path = context.Request.Url.AbsolutePath;
                var query = HttpUtility.ParseQueryString(context.Request.Url.Query);
                if (context.Request.HasEntityBody)
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        query.Add(HttpUtility.ParseQueryString(reader.ReadToEnd()));

                object answer = null;
                if (path == basePath + "xlogin.php")
                    answer = Login(context, query);
                else if (path.StartsWith(basePath + "OutlookPlugin/"))
                    answer = Plugin(context, path.Substring(basePath.Length + "OutlookPlugin/".Length), query, ref contentType);
                if (answer == null) context.Response.StatusCode = 404;
                body = answer as byte[] ?? Encoding.UTF8.GetBytes((answer as string) ?? "Not found");
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                body = Encoding.UTF8.GetBytes(ex.Message);
            }
            Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " -> " + context.Response.StatusCode);
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = body.Length;
            // Packages go out in pieces, as over a real line, so the downloader shows its progress.
            int piece = context.Request.Url.AbsolutePath.EndsWith(".zip") ? 1 << 17 : body.Length;
            for (int sent = 0; sent < body.Length; sent += piece)
            {
                context.Response.OutputStream.Write(body, sent, Math.Min(piece, body.Length - sent));
                if (piece < body.Length) System.Threading.Thread.Sleep(100);
            }
            context.Response.Close();
        }

        private string Login(HttpListenerContext context, NameValueCollection query)
        {
            if (query["username"] != user || query["pwd"] != password) return "KO:UserPwdError";
            var id = Guid.NewGuid().ToString("N");
            lock (portalSessions) portalSessions.Add(id);
            context.Response.AddHeader("Set-Cookie", PortalCookie + "=" + id + "; Path=/");
            return "OK";
        }

        /// <summary>Every OutlookPlugin script: session, key exchange, decryption, then the script.</summary>
        private object Plugin(HttpListenerContext context, string script, NameValueCollection query, ref string contentType)
        {
            var sessionId = context.Request.Cookies[SessionCookie]?.Value;
            byte[][] aes;
            lock (sessions)
            {
                if (sessionId == null || !sessions.ContainsKey(sessionId))
                {
                    sessionId = Guid.NewGuid().ToString("N");
                    sessions[sessionId] = null;
                }
                aes = sessions[sessionId];
            }
            context.Response.AddHeader("Set-Cookie", SessionCookie + "=" + sessionId + "; Path=/");

            if (query["getkey"] == "y") return certificate;
            if (query["key"] != null && query["iv"] != null)
            {
                aes = new[] { RsaDecrypt(query["key"]), RsaDecrypt(query["iv"]) };
                lock (sessions) sessions[sessionId] = aes;
                return AesEncrypt(aes[0], aes[1], "AES OK");
            }
            // A session with a key takes encrypted values only; without one, values are plain,
            // so an encrypted request on a new session fails and the client shakes hands again.
            if (aes != null)
            {
                foreach (var name in query.AllKeys)
                {
                    try { query[name] = AesDecrypt(aes[0], aes[1], query[name]); }
                    catch (Exception) { return "KO:DecryptError"; }
                }
            }

            if (script == "security/getpluginversion.php") return Version.ToString();
            if (script.EndsWith(".zip")) return Package(script);
            if (script == "secureautologin.php" && query["user"] == null && query["token"] != null) return Portal(query["token"]);
            if (query["user"] != user || query["pwd"] != password) return "KO:UserPwdError";

            switch (script)
            {
                case "l.php":
                    var kind = new Dictionary<string, char> { { "Spam", 'S' }, { "Blocked", 'F' }, { "BadHeader", 'B' }, { "Virus", 'V' } };
                    return kind.ContainsKey(query["Get"] ?? "") ? Cached(kind[query["Get"]]).Count().ToString() : "KO:ParamError";
                case "cache.php":
                    return string.Join("\n", Cached((query["type"] ?? " ")[0]).Select(m => string.Join("\t", m.Id, m.Date, m.Sender, m.RcptTo, m.Subject, m.Score)));
                case "action.php":
                    return Action(query["Request"], query["MailId"]);
                case "eMailDetails.php":
                    var message = Find(query["MailId"]);
                    if (message == null) return "KO:MailIdError";
                    return "<table>" + string.Concat(new[] { "Da", message.Sender, "A", message.RcptTo, "Data", message.Date, "Oggetto", message.Subject, "Punteggio", message.Score }
                        .Select((v, i) => i % 2 == 0 ? "<tr><th>" + v + "</th>" : "<td>" + HttpUtility.HtmlEncode(v) + "</td></tr>"))
                        + "</table><div class=\"body\">" + HttpUtility.HtmlEncode(message.Body) + "</div>";
                case "wblist.php":
                    return Blacklist(query["MailId"], query["action"]);
                case "chart.php":
                    contentType = "image/png";
                    return Chart();
                case "secureautologin.php":
                    return StoreToken(query);
                default:
                    return null;
            }
        }

        private Message Find(string id)
        {
            lock (messages) return messages.FirstOrDefault(m => m.Id == id);
        }

        private string Action(string request, string id)
        {
            var message = Find(id);
            if (message == null) return "KO:MailIdError";
            switch (request)
            {
                case "ConfirmSpam":
                    return "OK";
                case "ConfirmHam":
                case "Resend":
                    lock (messages) message.Kind = 'D';
                    return "OK";
                default:
                    return "KO:RequestError";
            }
        }

        private string Blacklist(string id, string action)
        {
            var message = Find(id);
            if (message == null) return "KO:MailIdError";
            var address = new MailAddress(message.Sender).Address;
            string entry = action == "blacklistaddress" ? address : action == "blacklistdomain" ? address.Substring(address.IndexOf('@') + 1) : null;
            if (entry == null) return "KO:ParamError";
            bool added;
            lock (blacklist) added = blacklist.Add(action + ":" + entry);
            return (added ? "text_wb_address_added" : "text_wb_address_changed") + Marker + entry;
        }

        private byte[] Chart()
        {
            var totals = new[] { ("Spam", 'S', Color.SteelBlue), ("Bloccate", 'F', Color.DarkOrange), ("Corrotte", 'B', Color.Gray), ("Infette", 'V', Color.Firebrick) }
                .Select(t => (t.Item1, Count: Cached(t.Item2).Count(), t.Item3)).ToList();
            int max = Math.Max(1, totals.Max(t => t.Count));
            using (var bitmap = new Bitmap(480, 280))
            using (var g = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 10))
            {
                g.Clear(Color.White);
                g.DrawString("Email trattenute da CalmeRia", font, Brushes.Black, 10, 8);
                for (int i = 0; i < totals.Count; i++)
                {
                    int height = 180 * totals[i].Count / max, x = 30 + i * 110;
                    using (var brush = new SolidBrush(totals[i].Item3)) g.FillRectangle(brush, x, 230 - height, 70, height);
                    g.DrawString(totals[i].Count.ToString(), font, Brushes.Black, x + 28, 212 - height);
                    g.DrawString(totals[i].Item1, font, Brushes.Black, x + 4, 240);
                }
                using (var stream = new MemoryStream())
                {
                    bitmap.Save(stream, ImageFormat.Png);
                    return stream.ToArray();
                }
            }
        }

        private string StoreToken(NameValueCollection query)
        {
            var token = query["token"];
            bool loggedIn;
            lock (portalSessions) loggedIn = query.AllKeys.Any(k => k != null && k.StartsWith("calmeriacookie_") && portalSessions.Contains(query[k]));
            if (string.IsNullOrEmpty(token) || !loggedIn || token.Any(c => !Uri.IsHexDigit(c))) return "KO:TokenError";
            File.WriteAllText(Path.Combine(tokenFolder, token), user);
            return "TOKEN_FILE_SUCCESFULLY_CREATED";
        }

        /// <summary>What the portal does with the token the browser brings: whose it was, once.</summary>
        private string Portal(string encryptedToken)
        {
            string token;
            try { token = AesDecrypt(TokenKey, TokenIV, encryptedToken); }
            catch (Exception) { return "KO:TokenError"; }
            var file = Path.Combine(tokenFolder, token);
            if (token.Any(c => !Uri.IsHexDigit(c)) || !File.Exists(file)) return "KO:TokenError";
            var owner = File.ReadAllText(file);
            File.Delete(file);
            return "Accesso al portale CalmeRia come " + owner;
        }

        private object Package(string script)
        {
            var dotted = string.Join(".", Version.ToString().ToCharArray());
            if (script != "CalmeRiaOutlookPlugin" + dotted + ".zip") return null;
            using (var stream = new MemoryStream())
            {
                // A package of a few megabytes that does not compress, so the download takes a while.
                var content = new byte[4 << 20];
                new Random(Version).NextBytes(content);
                var header = Encoding.ASCII.GetBytes("CalmeRia plugin " + dotted + " (pacchetto del server di prova)\n");
                Array.Copy(header, content, header.Length);
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
                using (var entry = zip.CreateEntry(script.Substring(0, script.Length - 4) + ".msi").Open())
                    entry.Write(content, 0, content.Length);
                return stream.ToArray();
            }
        }

        private byte[] RsaDecrypt(string value)
        {
            var engine = new Pkcs1Encoding(new RsaEngine());
            engine.Init(false, privateKey);
            var data = FromUrlSafeBase64(value);
            return engine.ProcessBlock(data, 0, data.Length);
        }

        private static byte[] FromUrlSafeBase64(string value) => Convert.FromBase64String(value.Trim().Replace("-", "+").Replace("_", "/"));

        private static string AesEncrypt(byte[] key, byte[] iv, string text)
        {
            using (var aes = Aes.Create())
            using (var encryptor = aes.CreateEncryptor(key, iv))
            {
                var plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length)).Replace("+", "-").Replace("/", "_");
            }
        }

        private static string AesDecrypt(byte[] key, byte[] iv, string text)
        {
            using (var aes = Aes.Create())
            using (var decryptor = aes.CreateDecryptor(key, iv))
            {
                var cipher = FromUrlSafeBase64(text);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }
    }
}
