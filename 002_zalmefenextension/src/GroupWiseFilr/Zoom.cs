/*
 * Signs a user in to an online meeting service through a shared REST client, then schedules,
 * reads, edits, deletes and recovers meetings for a native caller over COM. Init must run first:
 * it builds the client, with a certificate check that falls back to a native library, and every
 * later call goes through that client. SetProxyInformation, if used, goes between Init and Login
 * and installs a process-wide default proxy. Login either reuses a stored refresh token, decrypted
 * with a key derived from the password, or runs an authorization-code exchange with a PKCE
 * challenge. It then records the user's personal meeting number and account type, which the
 * settings and scheduler methods read later. Failures either become the uint codes declared at the
 * top, or are logged and copied into a ref error string; settings and the scheduler list are
 * cached on the instance.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;
using System.Web;
using JalvoNo;
using FilrRestLib;


namespace GroupWiseFilr
{
    /// <summary>
    /// Exposed to COM so the native side can create it and call it through IZoom. The status codes
    /// are grouped by their second-lowest hex digit: 0x0_ for general and credential errors, 0x1_
    /// for transport errors, 0x2_ for HTTP status errors and proxy failure, and 0x3_ for SOAP
    /// faults.
    /// </summary>
    [ComVisible(true)]
    public class Zoom : IZoom
    {
        /// <summary>
        /// All the codes returned in C interface should be defined here.
        /// </summary>
        /// <summary>
        /// No error.
        /// </summary>
        public const uint SUCCESS = 0x00000000;
        /// <summary>
        /// General error.
        /// </summary>
        public const uint ERROR_GENERAL = 0x00000001;
        /// <summary>
        /// User name or password is incorrect.
        /// </summary>
        public const uint ERROR_CREDENTIALS = 0x00000002;
        /// <summary>
        /// Could not find binder by id.
        /// </summary>
        public const uint ERROR_NO_BINDER_BY_ID = 0x00000003;

        /// <summary>
        /// Problem happens in web part, not specific host, connection or receive web error.
        /// </summary>
        public const uint ERROR_WEB = 0x00000010;
        /// <summary>
        /// Problem happens at host location, 404 error.
        /// </summary>
        public const uint ERROR_WEB_HOST = 0x00000011;
        /// <summary>
        /// Connection error.
        /// </summary>
        public const uint ERROR_WEB_CONNECT = 0x00000012;
        /// <summary>
        /// Data sending or receiving error.
        /// </summary>
        public const uint ERROR_WEB_RECEIVE = 0x00000013;

        /// <summary>
        /// HTTP error except the following three cases.
        /// </summary>
        public const uint ERROR_HTTP = 0x00000020;
        /// <summary>
        /// Cannot find the specified web path.
        /// </summary>
        public const uint ERROR_HTTP_PATH = 0x00000021;
        /// <summary>
        /// Need redirect to another web path.
        /// </summary>
        public const uint ERROR_HTTP_REDIRECT = 0x00000022;
        /// <summary>
        /// Server cannot finish the request due to conflict in request or server configuration.
        /// </summary>
        public const uint ERROR_HTTP_CONFLICT = 0x00000023;
        /// <summary>
        /// Server denied access, authentication required.
        /// </summary>
        public const uint ERROR_HTTP_UNAUTHORIZED = 0x00000024;
        /// <summary>
        /// Returned by Login in two cases: the token exchange reports a proxy failure, or the
        /// refresh call on a stored refresh token returns true.
        /// </summary>
        public const uint ERROR_HTTP_PROXY_FAIL = 0x00000025;

        /// <summary>
        /// SOAP Protocol Error happens. 
        /// The SOAP request/response is not supported or the SOAP service encounter error internally. 
        /// </summary>
        public const uint ERROR_SOAP = 0x00000030;
        //////////////////////////////// HTTP END ////////////////////////////////

        /// <summary>
        /// SOAP class used in download/upload, shared by all applications.
        /// </summary>
        public WebServiceClient restClient;

        /// <summary>
        /// Cached settings of the signed-in user. ZoomGetSettings builds this on first use and
        /// rebuilds it only when asked to refresh.
        /// </summary>
        private ZoomSettingsImpl m_zoomSettings;
        /// <summary>
        /// Per-user settings cache keyed by the userId passed to ZoomGetSettingsForUser. An entry
        /// is added only when both settings requests for that user succeed.
        /// </summary>
        private Dictionary<string, ZoomSettingsImpl> m_zoomSettingsDict = new Dictionary<string, ZoomSettingsImpl>();
        /// <summary>
        /// Scheduler list, loaded lazily by GetUserPMI and by the scheduler methods when it is
        /// still null. Once loaded, no shown code reloads it.
        /// </summary>
        private ZoomUserSchedulers zoomUsers;
        /// <summary>
        /// Personal meeting number of the signed-in user, set by Login from the self-user record.
        /// It stays 0 until a Login gets that record.
        /// </summary>
        private long m_userPMI;
        /// <summary>
        /// Account type taken from the self-user record at Login. The scheduler methods return
        /// early while it is 1 or less, and that includes the default 0 before any Login.
        /// </summary>
        int userAccountType;
        /// <summary>
        /// One logger shared by all instances. Every caught exception in this class is written
        /// through it at error level.
        /// </summary>
        private static readonly FilrLog.IFilrLog _log = FilrLog.FilrLogManager.GetLogger(typeof(Zoom));

        /// <summary>
        /// Get the log handler.
        /// </summary>
        public static FilrLog.IFilrLog Log
        {
            // Static accessor for the shared logger, used by every catch block in this class.
            get
            {
                return _log;
            }
        }

        public string Url
        {
            // Returns the server URL stored by Init. It is null until Init has run.
            get
            {
                return m_Url;
            }
        }

        /// <summary>
        /// Passed to the WebServiceClient constructor in Init as a callback. It always reports
        /// false.
        /// </summary>
        public static bool accountReset()
        {
            return false;
        }

        /// <summary>
        /// TLS certificate callback installed on the REST client. A certificate with no policy
        /// errors is accepted at once. Any other certificate is passed, as raw DER bytes with its
        /// length and caller value 1, to the native check. That check gets a null server name, and
        /// the certificate is accepted only when the native check returns 0.
        /// </summary>
        public static bool ValidateServerCertificate(
                                object sender,
                                X509Certificate cert,
                                X509Chain chain,
                                System.Net.Security.SslPolicyErrors errs)
        {
            bool ok = (errs == System.Net.Security.SslPolicyErrors.None);
            if (!ok)
            {
                // The raw certificate data is read twice, once for the buffer and once for its
                // length. Both reads describe the same certificate.
                ok = (_AuthServerCertificates(null, cert.GetRawCertData(), cert.GetRawCertData().Length, 1) == 0);
            }
            return ok;
        }

        /// <summary>
        /// Native export, resolved from the gwmsb1 library on first call. Unicode marshalling
        /// passes the server string as UTF-16.
        /// </summary>
        [DllImport("gwmsb1", CharSet = CharSet.Unicode, EntryPoint = "_AuthServerCertificates")]
        static extern int _AuthServerCertificates(string server, byte[] cert, int certSize, int caller);

        /// <summary>
        /// Installs the certificate callback before initializeClient, so that connections opened
        /// during initialization already use it. Any exception is logged and leaves restClient
        /// null, and Init turns that into a nonzero result.
        /// </summary>
        private void InitRestClient()
        {
            try
            {
                restClient.validateFunction = new System.Net.Security.RemoteCertificateValidationCallback(ValidateServerCertificate);
                restClient.initializeClient(m_Url, m_UserName, m_Password);
            }
            catch (Exception ex)
            {
                Log.Error("Exception in Zoom::InitRestClient() [{0}]", new object[] { ex.ToString() });
                restClient = null;
            }
        }

        /// <summary>
        /// AES-encrypts the UTF-8 form of plainText and returns Base64. The key is the UTF-8 bytes
        /// of key, so the key must encode to 16, 24 or 32 bytes or setting Key throws. The IV is a
        /// fixed 16 zero bytes, the same one DecryptString uses, so the two methods pair up.
        /// </summary>
        public static string EncryptString(string key, string plainText)
        {
            byte[] iv = new byte[16];
            byte[] array;

            using (Aes aes = Aes.Create())
            {
                aes.Key = System.Text.Encoding.UTF8.GetBytes(key);
                aes.IV = iv;

                ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // The StreamWriter is disposed before ToArray runs. Disposing it closes the
                    // CryptoStream and writes the final padded block. Reading the buffer earlier
                    // would drop that block.
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter streamWriter = new StreamWriter(cryptoStream))
                        {
                            streamWriter.Write(plainText);
                        }

                        array = memoryStream.ToArray();
                    }
                }
            }

            return Convert.ToBase64String(array);
        }
        /// <summary>
        /// Reverses EncryptString: it decodes the Base64 text, then decrypts it with the same key
        /// bytes and zero IV. Bad Base64, a key of the wrong length or wrong padding throws here,
        /// and Login swallows any of these.
        /// </summary>
        public static string DecryptString(string key, string cipherText)
        {
            // set the IV to 128 bits of 0
            byte[] iv = new byte[16];
            byte[] buffer = Convert.FromBase64String(cipherText);

            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(key);
                aes.IV = iv;
                ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

                using (MemoryStream memoryStream = new MemoryStream(buffer))
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader streamReader = new StreamReader(cryptoStream))
                        {
                            return streamReader.ReadToEnd();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the stored proxy settings as the default web proxy, if a proxy is to be used.
        /// </summary>
        public void CheckProxySettings()
        {
            // Changes the process-wide WebRequest.DefaultWebProxy, so every later web request in
            // the process uses it, not just this client. Nothing changes when proxy use is off or
            // no server is given.
            if (m_bIsProxy)
            {
                if (!string.IsNullOrEmpty(m_asProxyServer))
                {
                    // The second argument makes local addresses bypass the proxy. Proxy
                    // credentials are always attached, even empty ones.
                    WebProxy wb = new WebProxy(m_asProxyServer, true);
                    wb.Credentials = new NetworkCredential(m_asProxyUserName, m_asProxyPassword);
                    WebRequest.DefaultWebProxy = wb;
                }
            }
        }

        /// <summary>
        /// Called by C interface to set whether and how to use proxy, after Url is set and before Login.
        /// </summary>
        /// <param name="bIsProxy"></param>
        /// <param name="proxyServer"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        public void SetProxyInformation(bool bIsProxy, string proxyServer, string username, string password)
        {
            // Stores the proxy values and then applies them at once. Login applies them again too,
            // so proxy values set before Login take effect either way.
            m_bIsProxy = bIsProxy;
            m_asProxyServer = proxyServer;
            m_asProxyUserName = username;
            m_asProxyPassword = password;
            m_bIsProxyInfoSet = true;

            CheckProxySettings();
        }

        public bool IsProxyInformationSet()
        {
            // True once SetProxyInformation has run and until ClearProxyInformation runs. The flag
            // does not say whether a proxy is actually in use.
            return m_bIsProxyInfoSet;
        }

        /// <summary>
        /// Called by C interface to stop using proxy.
        /// </summary>
        public void ClearProxyInformation()
        {
            // Resets only the stored fields. A proxy that was already installed as
            // WebRequest.DefaultWebProxy stays in place.
            m_bIsProxyInfoSet = false;
            m_bIsProxy = false;
            m_asProxyServer = string.Empty;
            m_asProxyUserName = string.Empty;
            m_asProxyPassword = string.Empty;
        }

        /// <summary>
        /// Credentials and server URL kept from Init and Login. The user name is compared later
        /// with meeting host addresses.
        /// </summary>
        protected string m_UserName;
        protected string m_Password;
        protected string m_Url;
        /// <summary>
        /// Proxy state written by SetProxyInformation and ClearProxyInformation, and read by
        /// CheckProxySettings.
        /// </summary>
        protected bool m_bIsProxy;
        protected string m_asProxyServer;
        protected string m_asProxyUserName;
        protected string m_asProxyPassword;
        protected bool m_bIsProxyInfoSet;

        /// <summary>
        /// Called by C interface to log in with user name and password.
        /// </summary>
        /// <param name="username">The user name.</param>
        /// <param name="password">The password.</param>
        /// <param name="refreshToken">The stored refresh token, replaced by the new one.</param>
        /// <returns>SUCCESS or other error codes defined above.</returns>
        public uint Login(string username, string password, ref string refreshToken)
        {
            // The user name is kept so that ZoomGetMeeting can tell whether the signed-in user is
            // the meeting host.
            m_UserName = username;
            m_Password = password;
            CheckProxySettings();

            // Builds the key for the stored refresh token by repeating the password to fill
            // Constants.ZOOM256BITKEY bytes, each masked to 7 bits. For example, "abc" gives
            // a,b,c,a,b,c and so on, and a character 0xE9 becomes 0x69. With an empty password, no
            // encryption or decryption is done.
            byte[] encKey = new byte[Constants.ZOOM256BITKEY];
            string asKey = "";
            // remove any repeated segments of the password out to 32 characters
            if (password != "")
            {
                int passpt = 0;
                for (int i = 0; i < Constants.ZOOM256BITKEY; i++)
                {
                    encKey[i] = (byte)(password[passpt] & 0x7F);
                    passpt++;
                    if (passpt >= password.Length)
                        passpt = 0;
                }
            }
            // Every byte is below 0x80, so the string re-encodes to the same byte count when
            // EncryptString and DecryptString convert it back with UTF-8.
            asKey = System.Text.Encoding.Default.GetString(encKey);

            // clear out key
            for (int i = 0; i < Constants.ZOOM256BITKEY; i++)
                encKey[i] = 0;

            // A stored refresh token is used only when there is one and Init produced a client.
            // With an empty token the flow goes straight to the token check below.
            if (refreshToken != "" && restClient != null)
            {
                // This literal token value clears the access token, so the interactive
                // authorization below runs instead of a refresh.
                if (refreshToken == "GWRevokeToken")
                {
                    restClient.Token = "";
                }
                else
                {
                    // If decryption throws, the token is used as it was passed in. That accepts a
                    // token that was stored unencrypted.
                    if (password != "")
                    {
                        try
                        {
                            refreshToken = DecryptString(asKey, refreshToken);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    restClient.RefreshToken = refreshToken;
                    // When the refresh call returns true, Login returns right away. It skips the
                    // self-user lookup and the re-encryption at the end.
                    if (RefreshZoomToken(true))
                        return ERROR_HTTP_PROXY_FAIL;
                }
            }
            uint result = 0;
            Exception e = null;
            if (restClient != null)
            {
                // An empty access token means there was no usable refresh, so the interactive
                // authorization-code flow runs.
                if (restClient.Token == null || restClient.Token == "")
                {
                    try
                    {
                        JalvoNo.ZoomUser user = null;
                        string asToken = string.Empty;
                        bool bProxyFail = false;

                        // Get the authorization token
                        string fetchUrl = Properties.Settings.Default.ZoomSignInUrl + "/oauth/authorize?client_id=" + restClient.ZoomClientId + "&response_type=code&redirect_uri=https%3A%2F%2Fwww.quabevex.com%2Fgwprod";
                        // Creates the PKCE verifier and challenge on the client. The verifier
                        // stays on restClient for DoZoomToken, so this call has to come before the
                        // token exchange.
                        restClient.GetCodeVerifierAndChallenge(ref restClient.code_Verifier, ref restClient.code_ChallengeUrlSafeEncode);
                        fetchUrl += "&code_challenge=" + restClient.code_ChallengeUrlSafeEncode + "&code_challenge_method=sha256";
                        string asRedirect;
                        // DoFilrBrowser opens the authorize URL and hands back the URL it was
                        // redirected to. An empty redirect leaves asToken empty.
                        restClient.DoFilrBrowser(fetchUrl, out asRedirect, 0);
                        if (asRedirect != "")
                        {
                            int pos1 = asRedirect.IndexOf("code=");
                            if (pos1 >= 0)
                            {
                                // Everything after "code=" becomes the code, including any
                                // parameters that follow it. For example, "...gwprod?code=XYZ"
                                // gives "XYZ", because pos1 + 5 skips the five characters of
                                // "code=".
                                string code = asRedirect.Substring(pos1 + 5);
                                asToken = restClient.DoZoomToken(code, ref bProxyFail);
                            }
                        }
                        if (asToken != string.Empty)
                        {
                            user = restClient.ZoomGetSelf();
                        }
                        else
                        {
                            // No token means failure. It is reported as a proxy failure when the
                            // exchange flagged one, and as bad credentials otherwise.
                            result = bProxyFail ? Zoom.ERROR_HTTP_PROXY_FAIL : Zoom.ERROR_CREDENTIALS;
                        }

                        if (user != null)
                        {
                            // The personal meeting number and account type come from the self-user
                            // record. A null user leaves them unchanged and does not change the
                            // result.
                            m_userPMI = user.PMI;
                            userAccountType = user.type;
                        }
                    }
                    catch (Exception exc)
                    {
                        e = exc;
                    }
                    if (e != null)
                    {
                        // ResolveException maps the exception. An HTTP 401 comes out as
                        // ERROR_CREDENTIALS, and a 302 as ERROR_HTTP_REDIRECT.
                        result = ResolveException(e);
                    }
                }
                else
                {
                    try
                    {
                        // A token already exists, either from the refresh or from an earlier
                        // Login, so only the self-user record is fetched.
                        JalvoNo.ZoomUser user = restClient.ZoomGetSelf();

                        if (user != null)
                        {
                            m_userPMI = user.PMI;
                            userAccountType = user.type;
                        }
                    }
                    catch (Exception exc)
                    {
                        result = ResolveException(exc);
                    }
                }
            }
            else
            {
                // Init did not produce a client, so no web call is tried.
                result = ERROR_WEB;
            }

            if (result == SUCCESS)
            {
                // On success the caller gets the current refresh token to store. On any failure it
                // gets an empty string, so a stale token is not kept.
                refreshToken = restClient.RefreshToken;
            }
            else
            {
                //EMSP_81319: Zoom - Plugin doesn't log out of Filr when a Filr restart is initialized
                refreshToken = "";
            }

            // Encrypts the token for storage with the password-derived key. If encryption throws,
            // the token is returned in plain form.
            if (password != "" && refreshToken != "")
            {
                try
                {
                    refreshToken = EncryptString(asKey, refreshToken);
                }
                catch (Exception)
                {
                }
            }
            // clear out key
            for (int i = 0; i < Constants.ZOOM256BITKEY; i++)
                encKey[i] = 0;

            return result;
        }

        public bool RefreshZoomToken(bool bFirstIime = false)
        {
            // Delegates to the REST client. The flag is passed through unchanged, and Login passes
            // true for a stored refresh token.
            return restClient.RefreshZoomToken(bFirstIime);
        }

        /// <summary>
        /// Called by C interface, initializes the REST client for the specified server.
        /// </summary>
        /// <param name="url">The server url.</param>
        /// <returns>SUCCESS or some error code.</returns>
        public uint Init(string url)
        {
            // Creates a new client on every call, replacing any earlier one and its tokens. The
            // result is 0 on success and 1 (ERROR_GENERAL) when InitRestClient had to drop the
            // client.
            uint result = 0;

            restClient = new WebServiceClient(accountReset);
            try
            {
                m_Url = url;
            }
            catch (UriFormatException)
            {
                m_Url = url;
            }

            InitRestClient();

            if (restClient == null)
            {
                result = 1;
            }

            return result;
        }

        /// <summary>
        /// All exceptions in web calls are handled here.
        /// </summary>
        /// <param name="ex">The exception object.</param>
        /// <returns>One of the ERROR_XX codes defined above.</returns>
        protected uint ExceptionToErrorCode(Exception ex)
        {
            // Maps an exception to a status code. A MessageSecurityException is unwrapped once to
            // its inner exception. A WebException is mapped by its status, and for protocol errors
            // by the HTTP status: 404 becomes ERROR_HTTP_PATH (0x21), 302 ERROR_HTTP_REDIRECT, 409
            // ERROR_HTTP_CONFLICT, 401 ERROR_HTTP_UNAUTHORIZED, and any other status ERROR_HTTP.
            uint errorCode = SUCCESS;
            if (ex is System.ServiceModel.Security.MessageSecurityException)
            {
                ex = ex.InnerException;
            }
            if (ex is WebException)
            {
                WebException webEx = (WebException)ex;
                switch (webEx.Status)
                {
                    case WebExceptionStatus.ProtocolError:
                        // A protocol error with no HTTP response object has no status code to
                        // test, so it falls back to the generic HTTP code.
                        if (webEx.Response is HttpWebResponse)
                        {
                            switch (((HttpWebResponse)webEx.Response).StatusCode)
                            {
                                case HttpStatusCode.NotFound:
                                    errorCode = ERROR_HTTP_PATH;
                                    break;
                                case HttpStatusCode.Found:
                                    errorCode = ERROR_HTTP_REDIRECT;
                                    break;
                                case HttpStatusCode.Conflict:
                                    errorCode = ERROR_HTTP_CONFLICT;
                                    break;
                                case HttpStatusCode.Unauthorized:
                                    errorCode = ERROR_HTTP_UNAUTHORIZED;
                                    break;
                                default:
                                    errorCode = ERROR_HTTP;
                                    break;
                            }
                        }
                        else
                            errorCode = ERROR_HTTP;
                        break;
                    case WebExceptionStatus.NameResolutionFailure:
                        errorCode = ERROR_WEB_HOST;
                        break;
                    case WebExceptionStatus.ConnectFailure:
                        errorCode = ERROR_WEB_CONNECT;
                        break;
                    case WebExceptionStatus.ReceiveFailure:
                        errorCode = ERROR_WEB_RECEIVE;
                        break;
                    default:
                        errorCode = ERROR_WEB;
                        break;
                }
            }
            else if (ex is SoapException)
            {
                // SOAP faults are told apart only by substrings of their message text. A security
                // exception name means bad credentials, a binder exception name means
                // ERROR_NO_BINDER_BY_ID, and anything else is ERROR_SOAP.
                String message = ex.Message;
                if (message.Contains("org.apache.ws.security.WSSecurityException"))
                {
                    errorCode = ERROR_CREDENTIALS;
                }
                else if (message.Contains("NoBinderByTheIdException"))
                {
                    errorCode = ERROR_NO_BINDER_BY_ID;
                }
                else
                {
                    errorCode = ERROR_SOAP;
                }
            }
            else if (ex.Message.Contains("Unable to connect to the remote server"))
            {
                errorCode = ERROR_WEB_CONNECT;
            }
            else
            {
                errorCode = ERROR_GENERAL;
            }

            return errorCode;
        }

        /// <summary>
        /// Handle the redirect.
        /// </summary>
        /// <param name="redirect">The new path to redirect to.</param>
        /// <returns>The error code of this operation.</returns>
        public uint HandleAuthRedirect(string redirect)
        {
            // The redirect path is ignored, and the result is always ERROR_HTTP_REDIRECT.
            return ERROR_HTTP_REDIRECT;
        }

        /// <summary>
        /// Tried to log in with the new provided path, which is a Novell Access Manager web portal.
        /// </summary>
        /// <param name="redirect">The new path to redirect to.</param>
        /// <returns>The error code of this operation.</returns>
        protected uint TryNamLogin(String redirect)
        {
            // The path is ignored, and the result is always ERROR_CREDENTIALS.
            return ERROR_CREDENTIALS;
        }

        /// <summary>
        /// Resolve the exception.
        /// </summary>
        /// <param name="ex">The exception object.</param>
        /// <returns>The resolved error code.</returns>
        protected uint ResolveException(Exception ex)
        {
            // Post-processes ExceptionToErrorCode. A null exception gives SUCCESS. A redirect
            // reads the Location header and passes it to HandleAuthRedirect. An unauthorized error
            // is passed to TryNamLogin, so in the end a 401 yields ERROR_CREDENTIALS (2).
            uint errorCode = SUCCESS;
            if (ex != null)
            {
                String redirectPath = null;
                errorCode = ExceptionToErrorCode(ex);
                if (errorCode == ERROR_HTTP_REDIRECT)
                {
                    // The redirect code only comes from a WebException, either the exception
                    // itself or the inner one unwrapped from a MessageSecurityException, so the
                    // cast picks whichever of the two is present.
                    redirectPath = ((HttpWebResponse)(ex as WebException ?? (WebException)ex.InnerException).Response).Headers["Location"];
                    if (redirectPath != null)
                    {
                        errorCode = HandleAuthRedirect(redirectPath);
                    }
                }
                else if (errorCode == ERROR_HTTP_UNAUTHORIZED)
                {
                    errorCode = TryNamLogin(null);
                }
            }
            return errorCode;
        }

        public IZoomMeetingRequest CreateMeetingRequest()
        {
            // Factory for the native side. It returns an empty request object to fill in and pass
            // to ScheduleZoomMeeting or the edit methods.
            return new ZoomMeetingRequestImpl();
        }

        public IZoomSettings CreateZoomSettings()
        {
            // Returns a new, empty settings object. It is not the cached one that ZoomGetSettings
            // returns.
            return new ZoomSettingsImpl();
        }

        public IZoomMeeting ScheduleZoomMeeting(IZoomMeetingRequest meetingRequest, ref string asError)
        {
            // Copies the caller's request into the REST model, creates the meeting, and then fills
            // an IZoomMeeting from the server's reply. It returns null when creation throws, and a
            // partly filled meeting when a later step throws.
            ZoomMeetingRequest meeting = new ZoomMeetingRequest();

            meeting.Topic = meetingRequest.Topic;
            meeting.StartTime = meetingRequest.StartTime;
            meeting.Duration = meetingRequest.Duration;
            meeting.Agenda = meetingRequest.Agenda;
            meeting.Type = meetingRequest.Type;
            meeting.ScheduleFor = meetingRequest.ScheduleFor;
            // Recurrence is sent only for the fixed-time recurring type. A RepeatInterval of 0 is
            // sent as 1.
            if (meetingRequest.Type == (int)ZoomMeetingType.RecurringMeetingWithFixedTime)
            {
                meeting.Recurrence = new ZoomRecurrenceObject();
                meeting.Recurrence.Type = meetingRequest.RecurrenceType;
                meeting.Recurrence.RepeatInterval = meetingRequest.RepeatInterval;
                if (meeting.Recurrence.RepeatInterval == 0)
                    meeting.Recurrence.RepeatInterval = 1;
                meeting.Recurrence.WeeklyDays = meetingRequest.WeeklyDays;
                meeting.Recurrence.MonthlyDay = meetingRequest.MonthlyDay;
                meeting.Recurrence.MonthlyWeek = meetingRequest.MonthlyWeek;
                meeting.Recurrence.MonthlyWeekDay = meetingRequest.MonthlyWeekDay;
                meeting.Recurrence.EndTimes = meetingRequest.EndTimes;
                meeting.Recurrence.EndDateTime = meetingRequest.EndDateTime;
            }

            IZoomSettings settings = meetingRequest.SettingsRequest;
            ZoomMeeting result = null;
            if (settings != null)
            {
                meeting.Settings = new ZoomSettingsObject();
                meeting.Settings.UsePMI = settings.UsePersonalMeetingId;
                meeting.Settings.AutoRecording = settings.AutoRecording;
                meeting.Settings.HostVideo = settings.HostVideo;
                meeting.Settings.ParticipantVideo = settings.ParticipantsVideo;
                meeting.Settings.JoinBeforeHost = settings.JoinBeforeHost;
                meeting.Settings.WaitingRoom = settings.WaitingRoom;
                meeting.Settings.MuteUponEntry = settings.MuteUponEntry;
                meeting.Settings.MeetingAuthentication = settings.MeetingAuthentication;
                // The approval type is always 2 for newly scheduled meetings. The edit methods do
                // not set it.
                meeting.Settings.ApprovalType = 2;

                // decide whether to require password or not for meeting based upon the UserPersonalMeetingId setting
                if (!meeting.Settings.UsePMI)
                {
                    meeting.DefaultPassword = settings.RequirePasswordForScheduledMeetings;
                }
                else
                {
                    meeting.DefaultPassword = (settings.RequirePasswordForPMIMeetings != "none");
                }
            }

            ZoomMeetingImpl retMeeting = null;

            try
            {
                result = restClient.ZoomCreateMeeting(meeting);
                retMeeting = new ZoomMeetingImpl();
                retMeeting.Topic = result.Topic;
                retMeeting.StartTime = result.StartTime;
                retMeeting.Duration = result.Duration;
                retMeeting.Agenda = result.Agenda;
                retMeeting.Type = result.Type;
                retMeeting.Id = result.Id;
                retMeeting.Password = result.Password;
                retMeeting.StartUrl = result.StartUrl;
                retMeeting.JoinUrl = result.JoinUrl;
                retMeeting.EditMeetingId = retMeeting.Id;        // we save the id before changing it to PMI, so the plugin can edit this non-pmi meeting
                // The reported id is replaced by the personal meeting number only when the server
                // says the meeting uses it and supplies a nonzero value. EditMeetingId keeps the
                // created id.
                if (result.Settings != null && result.Settings.UsePMI && result.Pmi != 0)
                {
                    retMeeting.Id = result.Pmi;
                }

                string dialIn = string.Empty;
                // Joins the dial-in numbers into one string. Entries are separated by ";", and
                // each entry is "number country", with " (city)" added when a city is given. For
                // example, two entries give "N1 C1 (T1);N2 C2".
                if (result.Settings != null && result.Settings.GlobalDialInNumbers != null && result.Settings.GlobalDialInNumbers.Count > 0)
                {
                    for (int i = 0; i < result.Settings.GlobalDialInNumbers.Count; i++)
                    {
                        if (dialIn != string.Empty)
                        {
                            dialIn += ";";
                        }
                        dialIn += result.Settings.GlobalDialInNumbers[i].Number + " " + result.Settings.GlobalDialInNumbers[i].Country;
                        if (!string.IsNullOrEmpty(result.Settings.GlobalDialInNumbers[i].City))
                        {
                            dialIn += " (" + result.Settings.GlobalDialInNumbers[i].City + ")";
                        }
                    }
                } // if
                retMeeting.PhoneNumbers = dialIn;

                try
                {
                    // Look for the invitation and take the one tap mobile numbers from it
                    ZoomMeetingInvitation objInv = restClient.ZoomGetMeetingInvitation(retMeeting.Id.ToString());
                    if (objInv != null && objInv.Invitation != null)
                    {
                        // Finds the first separator line, which is 9 characters long. Skipping
                        // only 7 of them leaves its closing "\r\n" at the start of asRest.
                        int pos1 = objInv.Invitation.IndexOf("\r\n---\r\n\r\n");
                        if (pos1 > 0)
                        {
                            string asRest = objInv.Invitation.Substring(pos1 + 7);
                            if (!string.IsNullOrEmpty(asRest))
                            {
                                // Searching from index 9 skips past the start of asRest, so the
                                // leading separator text is not matched again. Both this next
                                // separator and a line starting with "+" must be present.
                                pos1 = asRest.IndexOf("\r\n---\r\n\r\n", 9);
                                int pos2 = asRest.IndexOf("\r\n+");
                                if (pos1 > 0 && pos2 > 0)
                                {
                                    string asTemp = asRest.Substring(0, pos1);
                                    // The block between the separators is kept only if it contains
                                    // "#,,,,". It is stored with an extra leading line break.
                                    if (asTemp.IndexOf("#,,,,") >= 0)
                                    {
                                        retMeeting.OneTapMobile = "\r\n" + asTemp;
                                    }
                                } // if
                            } // if
                        } // if
                    } // if
                }
                catch (Exception)
                {
                }
            } // try
            catch (Exception ex)
            {
                // The error text is logged and also returned through asError. The method still
                // returns whatever retMeeting holds.
                Log.Error("Exception in Zoom::ScheduleZoomMeeting() [{0}]", new object[] { ex.ToString() });
                asError = "Exception in Zoom::ScheduleZoomMeeting() [{0}]" + ex.ToString();
            }

            return retMeeting;
        }

        public void ZoomDeleteMeeting(string meetingId, ref string asError)
        {
            try
            {
                // Deletes the whole meeting. Errors are logged and copied into asError and are not
                // thrown to the caller.
                restClient.ZoomDeleteMeeting(meetingId);
            }
            catch (Exception ex)
            {
                Log.Error("Exception in Zoom::ZoomDeleteMeeting() [{0}]", new object[] { ex.ToString() });
                asError = "Exception in Zoom::ZoomDeleteMeeting() [{0}]" + ex.ToString();
            }
        }

        public void ZoomDeleteMeeting2(string meetingId, string recurrenceId, ref string asError)
        {
            try
            {
                // Same as ZoomDeleteMeeting, except the recurrence id is passed along to the
                // client call, so a single occurrence can be targeted.
                restClient.ZoomDeleteMeeting2(meetingId, recurrenceId);
            }
            catch (Exception ex)
            {
                Log.Error("Exception in Zoom::ZoomDeleteMeeting2() [{0}]", new object[] { ex.ToString() });
                asError = "Exception in Zoom::ZoomDeleteMeeting2() [{0}]" + ex.ToString();
            }
        }

        public void ZoomUndeleteMeeting(string meetingId, ref string asError)
        {
            // Recovers a deleted meeting by sending a status update with the action "recover".
            ZoomStatusRequest status = new ZoomStatusRequest();
            status.Action = "recover";
            try
            {
                restClient.ZoomUpdateMeetingStatus(meetingId, status);
            }
            catch (Exception ex)
            {
                Log.Error("Exception in Zoom::ZoomUndeleteMeeting() [{0}]", new object[] { ex.ToString() });
                asError = "Exception in Zoom::ZoomUndeleteMeeting() [{0}]" + ex.ToString();
            }
        }

        public void ZoomEditMeeting(string meetingId, IZoomMeetingRequest meetingRequest, ref string asError)
        {
            // Builds an update request like ScheduleZoomMeeting does and sends it for meetingId.
            // This method does not set the approval type, and it does not replace a zero
            // RepeatInterval.
            ZoomMeetingRequest meeting = new ZoomMeetingRequest();
            meeting.Topic = meetingRequest.Topic;
            meeting.StartTime = meetingRequest.StartTime;
            meeting.Duration = meetingRequest.Duration;
            meeting.Agenda = meetingRequest.Agenda;
            meeting.Type = meetingRequest.Type;
            meeting.ScheduleFor = meetingRequest.ScheduleFor;
            // The UseExistingSettings type is sent as the fixed-time recurring type. The
            // recurrence comes from the server's copy of the meeting. If that read fails, asError
            // is set and the edit is still sent without recurrence.
            if (meetingRequest.Type == (int)ZoomMeetingType.UseExistingSettings)
            {
                // recurring meeting in the edit option was false and we need to get the recurring settings from
                // the non PMI meeting, as it will include the settings to edit a non-pmi recurring meeting
                meeting.Type = (int)ZoomMeetingType.RecurringMeetingWithFixedTime;
                try
                {
                    ZoomMeeting result = restClient.ZoomGetMeeting(meetingId);
                    if (result != null)
                        meeting.Recurrence = result.Recurrence;
                }
                catch (Exception ex)
                {
                    Log.Error("Exception in Zoom::ZoomEditMeeting - GetRecurrence() [{0}]", new object[] { ex.ToString() });
                    asError = "Exception in Zoom::ZoomEditMeeting() - GetRecurrence[{0}]" + ex.ToString();
                }
            }
            else if (meetingRequest.Type == (int)ZoomMeetingType.RecurringMeetingWithFixedTime)
            {
                meeting.Recurrence = new ZoomRecurrenceObject();
                meeting.Recurrence.Type = meetingRequest.RecurrenceType;
                meeting.Recurrence.RepeatInterval = meetingRequest.RepeatInterval;
                meeting.Recurrence.WeeklyDays = meetingRequest.WeeklyDays;
                meeting.Recurrence.MonthlyDay = meetingRequest.MonthlyDay;
                meeting.Recurrence.MonthlyWeek = meetingRequest.MonthlyWeek;
                meeting.Recurrence.MonthlyWeekDay = meetingRequest.MonthlyWeekDay;
                meeting.Recurrence.EndTimes = meetingRequest.EndTimes;
                meeting.Recurrence.EndDateTime = meetingRequest.EndDateTime;
            }

            IZoomSettings settings = meetingRequest.SettingsRequest;
            if (settings != null)
            {
                meeting.Settings = new ZoomSettingsObject();
                meeting.Settings.UsePMI = settings.UsePersonalMeetingId;
                meeting.Settings.AutoRecording = settings.AutoRecording;
                meeting.Settings.HostVideo = settings.HostVideo;
                meeting.Settings.ParticipantVideo = settings.ParticipantsVideo;
                meeting.Settings.JoinBeforeHost = settings.JoinBeforeHost;
                meeting.Settings.WaitingRoom = settings.WaitingRoom;
                meeting.Settings.MuteUponEntry = settings.MuteUponEntry;
                meeting.Settings.MeetingAuthentication = settings.MeetingAuthentication;

                // decide whether to require password or not for meeting based upon the UserPersonalMeetingId setting
                if (!meeting.Settings.UsePMI)
                {
                    meeting.DefaultPassword = settings.RequirePasswordForScheduledMeetings;
                }

                else
                {
                    meeting.DefaultPassword = (settings.RequirePasswordForPMIMeetings != "none");
                }
            }

            try
            {
                restClient.ZoomEditMeeting(meetingId, meeting);
            }
            catch (Exception ex)
            {
                Log.Error("Exception in Zoom::ZoomEditMeeting() [{0}]", new object[] { ex.ToString() });
                asError = "Exception in Zoom::ZoomEditMeeting() [{0}]" + ex.ToString();
            }
        }

        public void ZoomEditMeeting2(string meetingId, string recurrenceId, IZoomMeetingRequest meetingRequest, ref string asError)
        {
            // The occurrence edit sends only the basic fields and the meeting settings. It sends
            // no ScheduleFor, no recurrence and no password flag, and it passes the recurrence id
            // to the client.
            ZoomMeetingRequest meeting = new ZoomMeetingRequest();
            meeting.Topic = meetingRequest.Topic;
            meeting.StartTime = meetingRequest.StartTime;
            meeting.Duration = meetingRequest.Duration;
            meeting.Agenda = meetingRequest.Agenda;
            meeting.Type = meetingRequest.Type;

            IZoomSettings settings = meetingRequest.SettingsRequest;
            if (settings != null)
            {
                meeting.Settings = new ZoomSettingsObject();
                meeting.Settings.UsePMI = settings.UsePersonalMeetingId;
                meeting.Settings.AutoRecording = settings.AutoRecording;
                meeting.Settings.HostVideo = settings.HostVideo;
                meeting.Settings.ParticipantVideo = settings.ParticipantsVideo;
                meeting.Settings.JoinBeforeHost = settings.JoinBeforeHost;
                meeting.Settings.WaitingRoom = settings.WaitingRoom;
                meeting.Settings.MuteUponEntry = settings.MuteUponEntry;
                meeting.Settings.MeetingAuthentication = settings.MeetingAuthentication;
            }

            try
            {
                restClient.ZoomEditMeeting2(meetingId, recurrenceId, meeting);
            }
            catch (Exception ex)
            {
                Log.Error("Exception in Zoom::ZoomEditMeeting2() [{0}]", new object[] { ex.ToString() });
                asError = "Exception in Zoom::ZoomEditMeeting2() [{0}]" + ex.ToString();
            }
        }




        public IZoomSettings ZoomGetSettings(ref string asError, bool bRefresh)
        {
            // The non-short-circuit | evaluates both bool operands, which gives the same result as
            // ||. A cached object is returned unless none exists yet or bRefresh is true.
            if (m_zoomSettings == null | bRefresh)
            {
                // The new object is cached before the requests are made. If a request throws, the
                // partly filled object stays cached until the next refresh.
                m_zoomSettings = new ZoomSettingsImpl();
                try
                {
                    ZoomUserSettingsMeetings userSettings = restClient.ZoomGetSettings();
                    if (userSettings != null)
                    {
                        // The PMI comes from Login, not from this reply, so it reads "0" if Login
                        // never got the self-user record.
                        m_zoomSettings.PMI = m_userPMI.ToString();
                        if (userSettings.ScheduleMeeting != null)
                        {
                            m_zoomSettings.RequirePasswordForScheduledMeetings = userSettings.ScheduleMeeting.RequirePasswordForSchedulingNewMeetings;
                            // An empty PMI password is reported as "none", whatever the server's
                            // flag says. The password rule in ScheduleZoomMeeting then turns the
                            // password off.
                            if (userSettings.ScheduleMeeting.PMIPassword == "")
                            {
                                m_zoomSettings.RequirePasswordForPMIMeetings = "none";
                            }
                            else
                            {
                                m_zoomSettings.RequirePasswordForPMIMeetings = userSettings.ScheduleMeeting.RequirePasswordForPMIMeetings;
                            }
                            m_zoomSettings.HostVideo = userSettings.ScheduleMeeting.HostVideo;
                            m_zoomSettings.ParticipantsVideo = userSettings.ScheduleMeeting.ParticipantsVideo;
                            m_zoomSettings.JoinBeforeHost = userSettings.ScheduleMeeting.JoinBeforeHost;
                            m_zoomSettings.MuteUponEntry = userSettings.ScheduleMeeting.MuteUponEntry;
                            // This is false by default and is overwritten by the separate
                            // authentication-settings request below when that request returns
                            // data.
                            m_zoomSettings.MeetingAuthentication = false;
                            m_zoomSettings.UsePersonalMeetingId = userSettings.ScheduleMeeting.UsePMIForScheduledMeetings;
                        }
                        if (userSettings.InMeeting != null)
                        {
                            m_zoomSettings.WaitingRoom = userSettings.InMeeting.WaitingRoom;
                        }
                        if (userSettings.Recording != null)
                        {
                            m_zoomSettings.AutoRecording = userSettings.Recording.AutoRecording;
                        }
                    }

                    ZoomUserSettingsAuthentication usersSettings = restClient.ZoomGetAuthenticationSettings();
                    if (usersSettings != null)
                    {
                        m_zoomSettings.MeetingAuthentication = usersSettings.MeetingAuthentication;
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Exception in Zoom::ZoomGetSettings() [{0}]", new object[] { ex.ToString() });
                    asError = "Exception in Zoom::ZoomGetSettings() [{0}]" + ex.ToString();
                }
            } // if

            return m_zoomSettings;
        }

        /// <summary>
        /// Looks up a personal meeting number by exact, case-sensitive email match in the cached
        /// scheduler list, loading the list first if needed. It returns 0 when the list cannot be
        /// loaded or has no match. Load errors are only logged.
        /// </summary>
        private long GetUserPMI(string asProxyUser)
        {
            if (zoomUsers == null)
            {
                try
                {
                    zoomUsers = restClient.ZoomListUserSchedulers();
                }
                catch (Exception ex)
                {
                    Log.Error("Exception in Zoom::GetUserPMI() [{0}]", new object[] { ex.ToString() });
                }
            } // if

            if (zoomUsers != null)
            {
                for (int i = 0; i < zoomUsers.Users.Count; i++)
                {
                    if (zoomUsers.Users[i].Email == asProxyUser)
                    {
                        return zoomUsers.Users[i].PMI;
                    }
                }
            }

            return 0;
        }

        public IZoomSettings ZoomGetSettingsForUser(string userId, ref string asError)
        {
            // The cache is checked first. A user whose earlier lookup threw was never added, so
            // the server is asked again.
            ZoomSettingsImpl m_zoomSettingsForUser = null;
            if (m_zoomSettingsDict.ContainsKey(userId))
            {
                m_zoomSettingsForUser = m_zoomSettingsDict[userId];
            }
            if (m_zoomSettingsForUser == null)
            {
                m_zoomSettingsForUser = new ZoomSettingsImpl();
                try
                {
                    ZoomUserSettingsMeetings userSettings = restClient.ZoomGetSettingsForUser(userId);
                    if (userSettings != null)
                    {
                        // The PMI is found only when userId equals a scheduler's email address.
                        // Otherwise it becomes "0".
                        m_zoomSettingsForUser.PMI = GetUserPMI(userId).ToString();
                        if (userSettings.ScheduleMeeting!=null)
                        {
                            m_zoomSettingsForUser.RequirePasswordForScheduledMeetings = userSettings.ScheduleMeeting.RequirePasswordForSchedulingNewMeetings;
                            if (userSettings.ScheduleMeeting.PMIPassword == "")
                            {
                                m_zoomSettingsForUser.RequirePasswordForPMIMeetings = "none";
                            }
                            else
                            {
                                m_zoomSettingsForUser.RequirePasswordForPMIMeetings = userSettings.ScheduleMeeting.RequirePasswordForPMIMeetings;
                            }
                            m_zoomSettingsForUser.HostVideo = userSettings.ScheduleMeeting.HostVideo;
                            m_zoomSettingsForUser.ParticipantsVideo = userSettings.ScheduleMeeting.ParticipantsVideo;
                            m_zoomSettingsForUser.JoinBeforeHost = userSettings.ScheduleMeeting.JoinBeforeHost;
                            m_zoomSettingsForUser.MuteUponEntry = userSettings.ScheduleMeeting.MuteUponEntry;
                            m_zoomSettingsForUser.MeetingAuthentication = false;
                            m_zoomSettingsForUser.UsePersonalMeetingId = userSettings.ScheduleMeeting.UsePMIForScheduledMeetings;
                        }
                        if (userSettings.InMeeting != null)
                        {
                            m_zoomSettingsForUser.WaitingRoom = userSettings.InMeeting.WaitingRoom;
                        }
                        if (userSettings.Recording != null)
                        {
                            m_zoomSettingsForUser.AutoRecording = userSettings.Recording.AutoRecording;
                        }
                    }

                    ZoomUserSettingsAuthentication usersSettings = restClient.ZoomGetAuthenticationSettingsForUser(userId);
                    if (usersSettings != null)
                    {
                        m_zoomSettingsForUser.MeetingAuthentication = usersSettings.MeetingAuthentication;
                    }
                    // The entry is added only after both requests have succeeded. On an exception
                    // the new object is still returned but not cached.
                    m_zoomSettingsDict.Add(userId, m_zoomSettingsForUser);
                }
                catch (Exception ex)
                {
                    Log.Error("Exception in Zoom::ZoomGetSettings() [{0}]", new object[] { ex.ToString() });
                    asError = "Exception in Zoom::ZoomGetSettings() [{0}]" + ex.ToString();
                }
            } // if

            return m_zoomSettingsForUser;
        }

        public IZoomMeeting ZoomGetMeeting(string meetingId, ref string asError)
        {
            // Fetches one meeting and converts it to IZoomMeeting with a rebuilt settings object.
            // The result is never null: if anything throws, the fields filled so far are returned
            // and asError is set.
            ZoomMeetingImpl bv = new ZoomMeetingImpl();
            try
            {
                ZoomMeeting objMeeting = restClient.ZoomGetMeeting(meetingId);
                bv.Topic = objMeeting.Topic;
                bv.StartTime = objMeeting.StartTime;
                bv.Duration = objMeeting.Duration;
                bv.Agenda = objMeeting.Agenda;
                bv.Type = objMeeting.Type;
                bv.Id = objMeeting.Id;
                bv.Password = objMeeting.Password;
                bv.StartUrl = objMeeting.StartUrl;
                bv.JoinUrl = objMeeting.JoinUrl;
                ZoomSettingsImpl settings = new ZoomSettingsImpl();
                bv.SettingsRequest = settings;

                // determine PMI for host of extracted meeting info
                string[] parts = objMeeting.HostEmail.Split(new char[] { '@' });
                if (m_UserName == parts[0])     // we can cheat here as the current user is the host
                {
                    settings.PMI = m_userPMI.ToString() ;
                }
                else
                {
                    // For any other host, the PMI is looked up by full email in the scheduler
                    // list. An empty string means it was not found.
                    long bReqPmi = GetUserPMI(objMeeting.HostEmail);
                    if (bReqPmi != 0)
                    {
                        settings.PMI = bReqPmi.ToString();
                    }
                    else
                    {
                        settings.PMI = "";
                    }
                }

                if (objMeeting.Settings != null)
                {
                    settings.HostVideo = objMeeting.Settings.HostVideo;
                    settings.ParticipantsVideo = objMeeting.Settings.ParticipantVideo;
                    settings.JoinBeforeHost = objMeeting.Settings.JoinBeforeHost;
                    settings.WaitingRoom = objMeeting.Settings.WaitingRoom;
                    settings.AutoRecording = objMeeting.Settings.AutoRecording;
                    settings.MuteUponEntry = objMeeting.Settings.MuteUponEntry;
                    settings.MeetingAuthentication = objMeeting.Settings.MeetingAuthentication;
                    settings.UsePersonalMeetingId = objMeeting.Settings.UsePMI;
                    // A meeting whose id equals the host's personal meeting number is marked as
                    // using it, even if the server's flag says otherwise.
                    if (meetingId == settings.PMI)
                        settings.UsePersonalMeetingId = true;

                    // decide whether to require password or not for meeting based upon the UserPersonalMeetingId setting
                    // if Password is populated we are using it as we don't know for sure
                    if (bv.Password != null && bv.Password != "")
                    {
                        if (settings.UsePersonalMeetingId)
                        {
                            settings.RequirePasswordForPMIMeetings = "all";
                        }
                        else
                        {
                            settings.RequirePasswordForScheduledMeetings = true;
                        }
                    }
                    else
                    {
                        if (settings.UsePersonalMeetingId)
                        {
                            settings.RequirePasswordForPMIMeetings = "none";
                        }
                        else
                        {
                            settings.RequirePasswordForScheduledMeetings = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception in Zoom::ZoomGetMeeting() [{0}]", new object[] { ex.ToString() });
                asError = "Exception in Zoom::ZoomGetMeeting() [{0}]" + ex.ToString();
            }

            return bv;
        }

        public IZoomMeeting ZoomGetMeeting2(string meetingId, string recurrenceId, ref string asError)
        {
            // Same conversion as ZoomGetMeeting, but for one occurrence chosen by recurrenceId.
            ZoomMeetingImpl bv = new ZoomMeetingImpl();
            try
            {
                ZoomMeeting objMeeting = restClient.ZoomGetMeeting2(meetingId, recurrenceId);
                bv.Topic = objMeeting.Topic;
                bv.StartTime = objMeeting.StartTime;
                bv.Duration = objMeeting.Duration;
                bv.Agenda = objMeeting.Agenda;
                bv.Type = objMeeting.Type;
                bv.Id = objMeeting.Id;
                bv.Password = objMeeting.Password;
                bv.StartUrl = objMeeting.StartUrl;
                bv.JoinUrl = objMeeting.JoinUrl;
                ZoomSettingsImpl settings = new ZoomSettingsImpl();
                bv.SettingsRequest = settings;

                // determine PMI for host of extracted meeting info
                string[] parts = objMeeting.HostEmail.Split(new char[] { '@' });
                if (m_UserName == parts[0])     // we can cheat here as the current user is the host
                {
                    settings.PMI = m_userPMI.ToString();
                }
                else
                {
                    long bReqPmi = GetUserPMI(objMeeting.HostEmail);
                    if (bReqPmi != 0)
                    {
                        settings.PMI = bReqPmi.ToString();
                    }
                    else
                    {
                        settings.PMI = "";
                    }
                }

                if (objMeeting.Settings != null)
                {
                    settings.HostVideo = objMeeting.Settings.HostVideo;
                    settings.ParticipantsVideo = objMeeting.Settings.ParticipantVideo;
                    settings.JoinBeforeHost = objMeeting.Settings.JoinBeforeHost;
                    settings.WaitingRoom = objMeeting.Settings.WaitingRoom;
                    settings.AutoRecording = objMeeting.Settings.AutoRecording;
                    settings.MuteUponEntry = objMeeting.Settings.MuteUponEntry;
                    settings.MeetingAuthentication = objMeeting.Settings.MeetingAuthentication;
                    settings.UsePersonalMeetingId = objMeeting.Settings.UsePMI;
                    if (meetingId == settings.PMI)
                        settings.UsePersonalMeetingId = true;

                    // decide whether to require password or not for meeting based upon the UserPersonalMeetingId setting
                    // if Password is populated we are using it as we don't know for sure
                    if (bv.Password != null && bv.Password != "")
                    {
                        if (settings.UsePersonalMeetingId)
                        {
                            settings.RequirePasswordForPMIMeetings = "all";
                        }
                        else
                        {
                            settings.RequirePasswordForScheduledMeetings = true;
                        }
                    }
                    else
                    {
                        if (settings.UsePersonalMeetingId)
                        {
                            settings.RequirePasswordForPMIMeetings = "none";
                        }
                        else
                        {
                            settings.RequirePasswordForScheduledMeetings = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception in Zoom::ZoomGetMeeting2() [{0}]", new object[] { ex.ToString() });
                asError = "Exception in Zoom::ZoomGetMeeting2() [{0}]" + ex.ToString();
            }

            return bv;
        }

        public int ZoomGetUserSchedulerCount(ref string asError)
        {
            // Account types of 1 or less get 0 without any request. Otherwise the count comes from
            // the cached list, which is loaded on first use. It is 0 if loading fails.
            if (userAccountType <= 1)
                return 0;
            if (zoomUsers == null)
            {
                try
                {
                    zoomUsers = restClient.ZoomListUserSchedulers();
                }
                catch (Exception ex)
                {
                    Log.Error("Exception in Zoom::ZoomGetUserSchedulerCount() [{0}]", new object[] { ex.ToString() });
                    asError = "Exception in Zoom::ZoomGetUserSchedulerCount() [{0}]" + ex.ToString();
                }
            } // if
            if (zoomUsers != null)
                return zoomUsers.Users.Count;

            return 0;
        }

        public string ZoomGetUserScheduler(int i, ref string asError)
        {
            // Returns the email of the scheduler at index i. It returns "" for account types of 1
            // or less, and null when the list could not be loaded or i is past its end.
            if (userAccountType <= 1)
                return "";
            if (zoomUsers == null)
            {
                try
                {
                    zoomUsers = restClient.ZoomListUserSchedulers();
                }
                catch (Exception ex)
                {
                    Log.Error("Exception in Zoom::ZoomGetUserScheduler() [{0}]", new object[] { ex.ToString() });
                    asError = "Exception in Zoom::ZoomGetUserScheduler() [{0}]" + ex.ToString();
                }
            } // if
            if (zoomUsers != null && i < zoomUsers.Users.Count)
                return zoomUsers.Users[i].Email;
            else
                return null;
        }

        public bool ZoomListUserSchedulers(ref string asError, ref List<string> schedulers)
        {
            // Account types of 1 or less return false without touching schedulers. For any other
            // type, the list is fetched fresh on every call and the cached list is not updated.
            if (userAccountType<=1)
                return false;
            schedulers = new List<string>();
            ZoomUserSchedulers userSchedulers = null;
            try
            {
                userSchedulers = restClient.ZoomListUserSchedulers();
            }
            catch (Exception ex)
            {
                Log.Error("Exception in Zoom::ZoomListUserSchedulers() [{0}]", new object[] { ex.ToString() });
                asError = "Exception in Zoom::ZoomListUserSchedulers() [{0}]" + ex.ToString();
            }
            if (userSchedulers != null)
            {
                for (int i = 0; i < userSchedulers.Users.Count; i++)
                {
                    // Null entries are skipped. The result is true only if at least one email was
                    // added.
                    if (userSchedulers.Users[i] != null)
                        schedulers.Add(userSchedulers.Users[i].Email);
                } // for
            } // if

            return schedulers.Count > 0;
        }

        public bool ZoomCanScheduleMeetingFor(string asProxyUser, ref string asError)
        {
            // Returns true only when asProxyUser exactly matches a scheduler email in the cached
            // list. The list is loaded on first use, and a failed load gives false.
            if (userAccountType <= 1)
                return false;
            bool bRet = false;
            if (zoomUsers == null)
            {
                try
                {
                    zoomUsers = restClient.ZoomListUserSchedulers();
                }
                catch (Exception ex)
                {
                    Log.Error("Exception in Zoom::ZoomCanScheduleMeetingFor() [{0}]", new object[] { ex.ToString() });
                    asError = "Exception in Zoom::ZoomCanScheduleMeetingFor() [{0}]" + ex.ToString();
                }
            } // if

            if (zoomUsers != null)
            {
                for (int i = 0; i < zoomUsers.Users.Count; i++)
                {
                    if (zoomUsers.Users[i].Email == asProxyUser)
                    {
                        bRet = true;
                        break;
                    }
                }
            }
            return bRet;
        }

        public void ZoomGetPMI(string asUser, ref string asPMI)
        {
            // A null or empty user gives the signed-in user's own number. Any other user is looked
            // up by email, and "" means there was no match.
            if (asUser == null || asUser == "")
            {
                asPMI = m_userPMI.ToString();
                return;
            }

            long bReqPmi = GetUserPMI(asUser);
            if (bReqPmi != 0)
            {
                asPMI = bReqPmi.ToString();
                return;
            }

            asPMI = "";
        }



        public IZoomMeetingRequest ZoomGetRecurrenceOptions(string meetingId, ref string asError)
        {
            // Reads a meeting's type and recurrence into a fresh request object. If the fetch
            // fails, the request comes back with default values and asError is set.
            ZoomMeetingRequestImpl request = new ZoomMeetingRequestImpl();
            ZoomMeeting objMeeting = null;
            try
            {
                objMeeting = restClient.ZoomGetMeeting(meetingId);
            }
            catch (Exception ex)
            {
                Log.Error("Exception in Zoom::ZoomGetRecurrenceOptions [{0}]", new object[] { ex.ToString() });
                asError = "Exception in Zoom::ZoomGetRecurrenceOptions [{0}]" + ex.ToString();
            }

            if (objMeeting != null)
            {
                request.Type = objMeeting.Type;

                // Currently, Zoom returns a type=1 if the only recurrence is choosen, even if the meeting 
                //          could have been configured by edit meeting within the last month (It is a 'roll').
                // It appears based upon some testing, that the recurrence tag remains accurate, so we will rely
                //          in that for determining if we are editing a single or a recurring meeting from within
                //          the plugin, despite what the type says.
                if (objMeeting.Type == 8 && objMeeting.Recurrence != null)
                {
                    request.RecurrenceType = objMeeting.Recurrence.Type;
                    request.RepeatInterval = objMeeting.Recurrence.RepeatInterval;
                    request.WeeklyDays = objMeeting.Recurrence.WeeklyDays;
                    request.MonthlyDay = objMeeting.Recurrence.MonthlyDay;
                    request.MonthlyWeek = objMeeting.Recurrence.MonthlyWeek;
                    request.MonthlyWeekDay = objMeeting.Recurrence.MonthlyWeekDay;
                    request.EndTimes = objMeeting.Recurrence.EndTimes;
                    request.EndDateTime = objMeeting.Recurrence.EndDateTime;
                }
            }

            return request;
        }

    } // class Zoom
} // namespace GroupWiseFilr
