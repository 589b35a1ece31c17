/*
 * Wraps a REST client for an online meeting service for COM callers, which get uint status codes,
 * null results and a ref error string rather than exceptions in most paths. Init must run first:
 * it builds restClient, installs the certificate check, and leaves restClient null on failure,
 * which Init reports as ERROR_GENERAL and Login as ERROR_WEB. Login then restores a session from a
 * stored refresh token or runs an interactive authorization-code sign-in, and hands back the
 * refresh token AES-encrypted with a key derived from the password. The meeting methods resolve a
 * caller's id to a personal-room, series, meeting or occurrence id before reading, deleting or
 * editing. Caught failures are logged, and where a JSON error body can be read, its first
 * description replaces the exception text.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Web.Services.Protocols;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using JalvoNo;
using FilrRestLib;
using FilrLog;
using System.Runtime.Serialization.Json;

namespace GroupWiseFilr
{
    /// <summary>
    /// Exposed to COM so native callers can create it and call through IWebEx.
    /// </summary>
    [ComVisible(true)]		
    public class WebEx : IWebEx
    {
        /// <summary>
        /// Set by Login, but InitRestClient hands them to initializeClient, so an Init that runs
        /// before any Login passes null values.
        /// </summary>
        protected string m_UserName, m_Password;
        /// <summary>
        /// Set by Init before InitRestClient passes it to initializeClient; the Url property
        /// exposes it read-only.
        /// </summary>
        protected string m_Url;
        /// <summary>
        /// Status codes grouped by high nibble: 0x00–0x03 general outcomes, 0x10–0x13 transport
        /// failures taken from WebExceptionStatus, 0x20–0x24 HTTP status failures and 0x30 SOAP
        /// faults.
        /// </summary>
        public const uint SUCCESS = 0;
        public const uint ERROR_GENERAL = 1;
        public const uint ERROR_CREDENTIALS = 2;
        public const uint ERROR_NO_BINDER_BY_ID = 3;
        public const uint ERROR_WEB = 0x10;
        public const uint ERROR_WEB_HOST = 0x11;
        public const uint ERROR_WEB_CONNECT = 0x12;
        public const uint ERROR_WEB_RECEIVE = 0x13;
        public const uint ERROR_HTTP = 0x20;
        public const uint ERROR_HTTP_PATH = 0x21;
        public const uint ERROR_HTTP_REDIRECT = 0x22;
        public const uint ERROR_HTTP_CONFLICT = 0x23;
        public const uint ERROR_HTTP_UNAUTHORIZED = 0x24;
        public const uint ERROR_SOAP = 0x30;

        /// <summary>
        /// Each Init creates a new client, and InitRestClient sets it to null if initialization
        /// throws; Login and SetWebExOAUTHParameters check for null, while the meeting methods call
        /// it directly.
        /// </summary>
        public FilrRestLib.WebServiceClient restClient = null;
        /// <summary>
        /// Cache used by GetMeetingTemplateNames; it stays null after a fetch that throws or
        /// returns null, so the next call tries again.
        /// </summary>
        protected JalvoNo.WebExMeetingTemplateNamesList webExMeetingTemplateNamesList = null;


        /// <summary>
        /// One logger shared by every instance; the meeting methods write each caught failure
        /// through WebEx.Log.
        /// </summary>
        private static readonly IFilrLog _log = FilrLogManager.GetLogger(typeof(Zoom));
        public static FilrLog.IFilrLog Log
        {
            get
            {
                return _log;
            }
        }
        public string Url
        {
            get
            {
                return m_Url;
            }
        }

        /// <summary>
        /// Native check that is consulted only for certificates that failed normal validation; a
        /// return of zero counts as acceptance.
        /// </summary>
        [DllImport("gwmsb1", EntryPoint = "_AuthServerCertificates", CharSet=CharSet.Unicode)]
        static extern int _AuthServerCertificates(string server, byte[] cert, int certSize, int caller);
        /// <summary>
        /// InitRestClient installs this as restClient.validateFunction. A certificate with no SSL
        /// policy errors passes at once; otherwise its raw bytes and their length go to the native
        /// check, with a null server and a caller flag of 1.
        /// </summary>
        public static bool ValidateServerCertificate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors errs)
        {
            bool bValid = (errs == SslPolicyErrors.None);
            if (!bValid)
            {
                bValid = (_AuthServerCertificates(null, cert.GetRawCertData(), cert.GetRawCertData().Length, 1) == 0);
            }
            return bValid;
        }
        /// <summary>
        /// Callback handed to the WebServiceClient constructor in Init; it returns false on every
        /// call.
        /// </summary>
        public static bool accountReset()
        {
            return false;
        }

        /// <summary>
        /// Needs restClient constructed and m_Url set, as Init arranges. The validator is assigned
        /// before initializeClient so it is already in place when that call runs; any exception is
        /// logged and restClient is nulled, which Init turns into ERROR_GENERAL.
        /// </summary>
        void InitRestClient()
        {
            try
            {
                restClient.validateFunction = ValidateServerCertificate;
                restClient.initializeClient(m_Url, m_UserName, m_Password);
            }
            catch (Exception ex)
            {
                WebEx.Log.Error("Exception in WebEx::InitRestClient() [{0}]", ex.ToString());
                restClient = null;
            }
        }
        //Uses AES algorithm
        public static string EncryptString(string key, string plainText)
        {
            var iv = new byte[16];
            byte[] array;
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(key);
                aes.IV = iv;
                var encryptor = aes.CreateEncryptor(aes.Key, aes.IV);
                using (var memoryStream = new MemoryStream())
                {
                    using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                    {
                        using (var streamWriter = new StreamWriter(cryptoStream))
                        {
                            streamWriter.Write(plainText);
                        }
                        // Read only after the writer's using block ends, because disposing the
                        // writer closes the CryptoStream, which writes the final padded block;
                        // MemoryStream.ToArray still works on a closed stream.
                        array = memoryStream.ToArray();
                    }
                }
            }
            return Convert.ToBase64String(array);
        }
        /// <summary>
        /// Reverses EncryptString: it Base64-decodes the text, decrypts it with the same key bytes
        /// and IV, and reads the result as text. Malformed input throws; Login ignores that
        /// exception and keeps the token as it was passed in.
        /// </summary>
        public static string DecryptString(string key, string cipherText)
        {
            var iv = new byte[16];
            byte[] buffer = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(key);
                aes.IV = iv;
                var decryptor = aes.CreateDecryptor(aes.Key, aes.IV);
                using (var memoryStream = new MemoryStream(buffer))
                {
                    using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                    {
                        using (var streamReader = new StreamReader(cryptoStream))
                        {
                            return streamReader.ReadToEnd();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// refreshToken is both input and output. On entry it may hold a token returned earlier
        /// (encrypted when a password was given) or the revoke sentinel. On return it holds the
        /// client's refresh token, encrypted when password is non-empty, or an empty string for any
        /// code other than SUCCESS.
        /// </summary>
        public uint Login(string username, string password , ref string refreshToken)
        {
            this.m_UserName = username;
            this.m_Password = password;

            var array = new byte[32];
            string tbkey = "";
            // Fills all 32 key bytes by cycling through the password and masking each character to
            // 7 bits; for "abc" the bytes run a,b,c repeated ten times and then a,b, because 32 =
            // 10×3 + 2.
            if (password != "")
            {
                int count = 0;
                for (int i = 0; i < 32; i++)
                {
                    array[i] = (byte)(password[count] & 0x7F);
                    count++;
                    if (count >= password.Length) count = 0;
                }
            }
            // Each byte is below 0x80, so the resulting 32-character string turns back into
            // exactly 32 bytes when EncryptString or DecryptString encodes it as UTF-8.
            tbkey = System.Text.Encoding.Default.GetString(array);
            //clear sensitive data
            for (int i = 0; i < 32; i++) array[i] = 0;


            // A stored token is used only when the client exists. The literal "GWRevokeToken"
            // clears the access token instead, so the interactive sign-in below runs.
            if (refreshToken != "" && restClient != null)
            {
                if (refreshToken == "GWRevokeToken")
                {
                    restClient.Token = "";
                }
                else
                {
                    // Tokens are encrypted only when a password is given, so decryption is tried
                    // only then; if it throws, the value is used as passed in.
                    if (password != "")
                    {
                        try
                        {
                            refreshToken = DecryptString(tbkey, refreshToken);
                        }
                        catch (Exception) { }
                    }
                    restClient.RefreshToken = refreshToken;
                    // Passes true as the first-time flag; whatever Token holds afterwards decides
                    // whether the interactive sign-in below runs.
                    RefreshWebExToken(true);
                }
            }
            uint rc = SUCCESS;
            Exception ex = null;
            if (restClient != null)
            {
                // When Token is non-empty the sign-in is skipped and rc stays SUCCESS.
                if ((restClient.Token == null) || (restClient.Token == ""))
                {
                    try
                    {
                        string code = string.Empty;
                        string sRefreshToken;
                        // The request combines the sign-in base URL from settings, the client id
                        // that SetWebExOAUTHParameters stores on restClient, the code response
                        // type, a fixed redirect URI and the requested scopes.
                        string authFrame = Properties.Settings.Default.WebExSignInUrl + @"/authorize?client_id=" + restClient.WebExClientId;
                        authFrame += @"&response_type=code&redirect_uri=https%3A%2F%2Fwww.vendor.example%2Fnative_client";
                        authFrame += @"&scope=meeting:schedules_read meeting:schedules_write meeting:preferences_read spark:people_read";
                        // Writes the code verifier and the URL-safe challenge into the client's
                        // own fields by ref; the challenge is then sent as the state value.
                        restClient.GetCodeVerifierAndChallenge(ref restClient.code_Verifier, ref restClient.code_ChallengeUrlSafeEncode);
                        authFrame += @"&state="+ restClient.code_ChallengeUrlSafeEncode;
                        // The browser step returns a string that is searched for "code="; for
                        // "...?code=AB12&state=x" the text after it is "AB12&state=x", and the
                        // split at '&' leaves "AB12".
                        restClient.DoFilrBrowser(authFrame, out sRefreshToken, 0);
                        if (sRefreshToken != "")
                        {
                            int i = sRefreshToken.IndexOf("code=");
                            if (i >= 0)
                            {
                                string sCode = sRefreshToken.Substring(i + 5);
                                if (sCode.IndexOf("&") > 0)
                                {
                                    sCode = sCode.Split('&')[0];
                                }
                                code = restClient.DoWebExToken(sCode);
                            }
                        }
                        // An empty exchange result maps to ERROR_CREDENTIALS, as does an empty
                        // browser result or a missing "code=", since code then stays empty.
                        if (code == string.Empty) rc = ERROR_CREDENTIALS;
                    }
                    catch (Exception e)
                    {
                        ex = e;
                    }
                    // ResolveException maps sign-in exceptions, so an HTTP 401 becomes
                    // ERROR_CREDENTIALS and a 404 becomes ERROR_HTTP_PATH.
                    if (ex != null)
                        rc = ResolveException(ex);
                }
            }
            else
            {
                // A null client means Init failed or was never called.
                rc = ERROR_WEB;
            }

            // return refresh token on success only
            if (rc == SUCCESS)
            {
                // The token is read from the client, so a successful refresh and an interactive
                // sign-in both return whatever refresh token the client now holds.
                refreshToken = restClient.RefreshToken;
            }
            else
            {
                refreshToken = "";
            }

            // Encrypts only when a password is given; if encryption throws, the plain token is
            // returned.
            if ((password != "") && (refreshToken != ""))
            {
                try
                {
                    refreshToken = EncryptString(tbkey, refreshToken);
                }
                catch (Exception) { }
            }
            //clear sensitive data
            for (int i = 0; i < 32; i++) array[i] = 0;

            return rc;
        }

        /// <summary>
        /// Requires a non-null restClient; the flag is passed straight through.
        /// </summary>
        public void RefreshWebExToken(bool bFirstIime = false)
        {
            restClient.RefreshWebExToken(bFirstIime);
        }

        /// <summary>
        /// Creates a new client on every call, records url, and initializes the client with url and
        /// the stored credentials. It returns ERROR_GENERAL when InitRestClient nulled the client
        /// and SUCCESS otherwise.
        /// </summary>
        public uint Init(string url)
        {
            uint rc = SUCCESS;
            restClient = new FilrRestLib.WebServiceClient(accountReset);

            try
            {
                m_Url = url;
            }
            catch (System.UriFormatException)
            {
                m_Url = url;
            }

            InitRestClient();

            if (restClient == null)
            {
                rc = ERROR_GENERAL;
            }
            return rc;
        }

        /// <summary>
        /// A MessageSecurityException is replaced by its inner exception first. A WebException is
        /// classified by Status and, for protocol errors, by HTTP status; a SoapException is
        /// classified by text in its message; anything else by the connect-failure message or
        /// ERROR_GENERAL. Example: ProtocolError with a 409 response gives ERROR_HTTP_CONFLICT
        /// (0x23).
        /// </summary>
        protected uint ExceptionToErrorCode(Exception ex)
        {
            uint rc = SUCCESS;
            if (ex is MessageSecurityException)
            {
                ex = ex.InnerException;
            }
            if (ex is WebException)
            {
                WebException e = (WebException)ex;
                switch (e.Status)
                {
                    case WebExceptionStatus.ProtocolError:
                        // A protocol error without an HttpWebResponse still counts as a generic
                        // HTTP error.
                        if (e.Response is HttpWebResponse)
                        {
                            switch (((HttpWebResponse)e.Response).StatusCode)
                            {
                                case HttpStatusCode.NotFound:
                                    rc = ERROR_HTTP_PATH;
                                    break;
                                // HTTP 302 gets its own code so that ResolveException can go on to
                                // read the Location header.
                                case HttpStatusCode.Found:
                                    rc = ERROR_HTTP_REDIRECT;
                                    break;
                                case HttpStatusCode.Conflict:
                                    rc = ERROR_HTTP_CONFLICT;
                                    break;
                                case HttpStatusCode.Unauthorized:
                                    rc = ERROR_HTTP_UNAUTHORIZED;
                                    break;
                                default:
                                    rc = ERROR_HTTP;
                                    break;
                            }
                        }
                        else
                        {
                            rc = ERROR_HTTP;
                        }
                        break;
                    case WebExceptionStatus.NameResolutionFailure:
                        rc = ERROR_WEB_HOST;
                        break;
                    case WebExceptionStatus.ConnectFailure:
                        rc = ERROR_WEB_CONNECT;
                        break;
                    case WebExceptionStatus.ReceiveFailure:
                        rc = ERROR_WEB_RECEIVE;
                        break;
                    default:
                        rc = ERROR_WEB;
                        break;
                }
            }
            else if (ex is SoapException)
            {
                // SOAP faults are told apart only by substrings of the fault message; a security
                // fault and a missing-binder fault get their own codes, and every other fault gets
                // ERROR_SOAP.
                string message = ex.Message;
                if (message.Contains("org.apache.ws.security.WSSecurityException"))
                {
                    rc = ERROR_CREDENTIALS;
                }
                else if (message.Contains("NoBinderByTheIdException"))
                {
                    rc = ERROR_NO_BINDER_BY_ID;
                }
                else
                {
                    rc = ERROR_SOAP;
                }
            }
            else if (ex.Message.Contains(@"Unable to connect to the remote server"))
            {
                // The message match catches connect failures that arrive as exception types other
                // than WebException.
                rc = ERROR_WEB_CONNECT;
            }
            else
            {
                rc = ERROR_GENERAL;
            }
            return rc;
        }
        /// <summary>
        /// Returns ERROR_HTTP_REDIRECT whatever location is passed, so a redirect still resolves to
        /// that code.
        /// </summary>
        public uint HandleAuthRedirect(string redirect)
        {
            return ERROR_HTTP_REDIRECT;
        }
        /// <summary>
        /// Returns ERROR_CREDENTIALS for any input; this is how ResolveException turns HTTP 401
        /// into a credentials error.
        /// </summary>
        protected uint TryNamLogin(string redirect)
        {
            uint rc = ERROR_CREDENTIALS;
            return rc;
        }
        /// <summary>
        /// A null exception gives SUCCESS. Trace for a WebException carrying 401:
        /// ExceptionToErrorCode returns ERROR_HTTP_UNAUTHORIZED (0x24), then TryNamLogin returns
        /// ERROR_CREDENTIALS (2).
        /// </summary>
        protected uint ResolveException(Exception ex)
        {
            uint rc = SUCCESS;
            if (ex != null)
            {
                string location = null;
                rc = ExceptionToErrorCode(ex);
                if (rc == ERROR_HTTP_REDIRECT)
                {
                    // The casts hold because ExceptionToErrorCode yields ERROR_HTTP_REDIRECT only
                    // for a WebException with an HttpWebResponse, found either directly or as the
                    // inner exception of a MessageSecurityException.
                    location = ((HttpWebResponse)(ex as WebException ?? (WebException)ex.InnerException).Response).Headers["Location"];
                    if (location != null)
                    {
                        rc = HandleAuthRedirect(location);
                    }
                }
                else if (rc == ERROR_HTTP_UNAUTHORIZED)
                {
                    rc = TryNamLogin(null);
                }
            }
            return rc;
        }

        /// <summary>
        /// An id counts as a personal-room id when it starts with the case-sensitive prefix "PMR_";
        /// a null id throws, so callers must pass a string.
        /// </summary>
        protected bool IsPMRId(string Id)
        {
            if (Id.StartsWith(@"PMR_"))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Factory for COM callers, which fill in the returned event and can pass it to
        /// ScheduleWebExMeeting or WebExEditMeeting.
        /// </summary>
        public IWebExMeetingEvent CreateMeetingRequest()
        {
            return new WebExMeetingEvent();
        }
        /// <summary>
        /// The text is passed as UTF-16 bytes, and DataContractJsonSerializer detects that encoding
        /// from the bytes. Any parse failure is swallowed and the empty object constructed above is
        /// returned, so callers still check Errors for null and count.
        /// </summary>
        private static WebExErrorResponse ConvertToWebExExceptionData(string json)
        {
            WebExErrorResponse data = new WebExErrorResponse();
            try
            {
                DataContractJsonSerializer deserializer = new DataContractJsonSerializer(typeof(WebExErrorResponse));
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(json)))
                {
                    data = deserializer.ReadObject(ms) as WebExErrorResponse;
                }
            }
            catch { };
            return data;
        }

        /// <summary>
        /// Creates the meeting with SendEmail forced to false and returns a new event wrapping the
        /// service's result; it returns null when creation throws or yields nothing.
        /// </summary>
        public IWebExMeetingEvent ScheduleWebExMeeting(IWebExMeetingEvent meetingRequest , ref string asError)
        {
            JalvoNo.WebExMeeting scheduledMeeting = null;
            try
            {
                JalvoNo.WebExMeeting mutableMeeting = meetingRequest.Get();
                mutableMeeting.SendEmail = false;
                scheduledMeeting = restClient.WebExCreateMeeting(mutableMeeting);
            }
            catch (Exception e)
            {
                string sError = e.ToString();
                // When the failure wraps a WebException that has a response, the body is read as
                // JSON, and its first error description replaces the full exception text in the
                // log and in asError.
                if (e.InnerException is System.Net.WebException && ((System.Net.WebException)e.InnerException).Response != null)
                {
                    string sJson;
                    using (StreamReader reader = new StreamReader(((System.Net.WebException)e.InnerException).Response.GetResponseStream()))
                        sJson = reader.ReadToEnd();
                    if (!string.IsNullOrEmpty(sJson))
                    {
                        WebExErrorResponse webError = ConvertToWebExExceptionData(sJson);
                        if ((webError != null) && (webError.Errors != null) && (webError.Errors.Count > 0))
                        {
                            sError = webError.Errors[0].Description;
                        }
                    }
                }
                WebEx.Log.Error("Exception in WebEx::ScheduleWebExMeeting() [{0}]", sError);
                // asError is overwritten, not appended to, and holds the literal prefix text,
                // braces included, followed by the message.
                asError = "Exception in WebEx::ScheduleWebExMeeting() [{0}]" + sError;
            }

            if (scheduledMeeting != null)
            {
                WebExMeetingEvent meetingResponse = new WebExMeetingEvent();
                meetingResponse.Set(scheduledMeeting);
                return meetingResponse;
            }
            return null;
        }

        /// <summary>
        /// Factory for an invitee that callers fill in and pass to AddMeetingParticipant.
        /// </summary>
        public IWebExInviteeObjectForCreateMeeting CreateMeetingParticipant()
        {
            return new WebExInviteeObjectForCreateMeetingImpl();
        }

        /// <summary>
        /// Creates the request's invitee collection on first use and then appends to it; nothing
        /// checks for duplicates.
        /// </summary>
        public void AddMeetingParticipant(IWebExMeetingEvent meetingRequest, IWebExInviteeObjectForCreateMeeting attendee)
        {
            if (meetingRequest.Invitees == null)
            {
                meetingRequest.Invitees = new WebExMeetingAttendeesImpl();
            }
            meetingRequest.Invitees.Add(attendee);
        }
        /// <summary>
        /// Returns the templates as "{Name=Id}" entries joined by commas, with "*" after the name
        /// of one preferred template. It returns an empty string when there are no templates or the
        /// fetch fails.
        /// </summary>
        public string GetMeetingTemplateNames(ref string asError)
        {
            string sRetVal = "";
            if (webExMeetingTemplateNamesList == null)
            {
                try
                {
                    webExMeetingTemplateNamesList = restClient.WebExListMeetingTemplates();
                }
                catch (Exception e)
                {
                    WebEx.Log.Error("Exception in WebEx::GetMeetingTemplateNames() [{0}]", e.ToString());
                    asError = "Exception in WebEx::GetMeetingTemplateNames() [{0}]" + e.ToString();
                }
            }

            if ((webExMeetingTemplateNamesList != null) && (webExMeetingTemplateNamesList.items != null) &&
                (webExMeetingTemplateNamesList.items.Count > 0))
            {
                // Chooses the template to mark: the first one that is neither default nor
                // standard, else the first default, else the first standard, else none (-1).
                // Example: A standard with id 1, B default with id 2, C custom with id 3 marks C
                // and gives "{A=1},{B=2},{C*=3}".
                int totalBefore = -1;
                for (int i = 0; i < webExMeetingTemplateNamesList.items.Count; i++)
                {
                    if ((!webExMeetingTemplateNamesList.items[i].IsDefault) && (!webExMeetingTemplateNamesList.items[i].IsStandard))
                    {
                        totalBefore = i;
                        break;
                    }
                }
                if (totalBefore == -1)
                {
                    for (int i = 0; i < webExMeetingTemplateNamesList.items.Count; i++)
                    {
                        if (webExMeetingTemplateNamesList.items[i].IsDefault)
                        {
                            totalBefore = i;
                            break;
                        }
                    }
                }
                if (totalBefore == -1)
                {
                    for (int i = 0; i < webExMeetingTemplateNamesList.items.Count; i++)
                    {
                        if (webExMeetingTemplateNamesList.items[i].IsStandard)
                        {
                            totalBefore = i;
                            break;
                        }
                    }
                }

                // Names and ids are inserted as they are, without escaping.
                for (int i = 0; i < webExMeetingTemplateNamesList.items.Count; i++)
                {
                    if (sRetVal != string.Empty)
                        sRetVal += @",";
                    sRetVal += @"{";
                    sRetVal += webExMeetingTemplateNamesList.items[i].Name;
                    if (i == totalBefore)
                        sRetVal += @"*";
                    sRetVal += @"=";
                    sRetVal += webExMeetingTemplateNamesList.items[i].Id;
                    sRetVal += @"}";
                }
            }
            return sRetVal;
        }
        /// <summary>
        /// Wraps the fetched template's Meeting in a new event; returns null and fills asError when
        /// the fetch throws.
        /// </summary>
        public IWebExMeetingEvent GetMeetingTemplate(string id, ref string asError)
        {
            JalvoNo.WebExMeetingTemplate meetingTemplate = null;
            try
            {
                meetingTemplate = restClient.WebExGetMeetingTemplate(id);
            }
            catch (Exception e)
            {
                WebEx.Log.Error("Exception in WebEx::GetMeetingTemplate() [{0}]", e.ToString());
                asError = "Exception in WebEx::GetMeetingTemplate() [{0}]" + e.ToString();
            }
            IWebExMeetingEvent retVal = null;
            if (meetingTemplate != null)
            {
                retVal = new WebExMeetingEvent();
                retVal.Set(meetingTemplate.Meeting);
            }
            return retVal;
        }

        /// <summary>
        /// Wraps the personal preferences in an event. When the personal room has a telephony
        /// access code, it looks that meeting up through WebExGetMeeting and copies its unmute and
        /// join-before-host flags. A failure in that second lookup overwrites asError, yet the
        /// preferences are still returned.
        /// </summary>
        public IWebExMeetingEvent GetPersonalPreferences(ref string asError)
        {
            JalvoNo.WebExPersonalPreferenceDetails personalRoom = null;
            try
            {
                personalRoom = restClient.WebExGetPersonalPrefrences();
            }
            catch (Exception e)
            {
                string sError = e.ToString();
                // Uses the same JSON error-body extraction as ScheduleWebExMeeting.
                if (e.InnerException is System.Net.WebException && ((System.Net.WebException)e.InnerException).Response != null)
                {
                    string sJson;
                    using (StreamReader reader = new StreamReader(((System.Net.WebException)e.InnerException).Response.GetResponseStream()))
                        sJson = reader.ReadToEnd();
                    if (!string.IsNullOrEmpty(sJson))
                    {
                        WebExErrorResponse webError = ConvertToWebExExceptionData(sJson);
                        if ((webError != null) && (webError.Errors != null) && (webError.Errors.Count > 0))
                        {
                            sError = webError.Errors[0].Description;
                        }
                    }
                }
                WebEx.Log.Error("Exception in WebEx::GetPersonalPreferences() [{0}]", sError);
                asError = "Exception in WebEx::GetPersonalPreferences() [{0}]" + sError;
            }
            IWebExMeetingEvent retVal = null;
            if (personalRoom != null)
            {
                retVal = new WebExMeetingEvent();
                retVal.Set(personalRoom);
                if ((personalRoom.PersonalMeetingRoom != null) && (personalRoom.PersonalMeetingRoom.Telephony != null))
                {
                    string sMeetingId = personalRoom.PersonalMeetingRoom.Telephony.AccessCode;
                    if (!string.IsNullOrEmpty(sMeetingId))
                    {
                        IWebExMeetingEvent exMeeting = WebExGetMeeting(sMeetingId, string.Empty, ref asError);
                        if (exMeeting != null)
                        {
                            retVal.WebExAllowUnmute = exMeeting.WebExAllowUnmute;
                            retVal.WebExJoinBeforeHost = exMeeting.WebExJoinBeforeHost;
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Personal-room ids are fetched directly; other ids go through the list-level lookup. The
        /// single occurrence "series_recurrence" is fetched only when both RecurrenceId and the
        /// item's series id are non-empty; for example, series "S9" with recurrence "R2" gives
        /// "S9_R2".
        /// </summary>
        public IWebExMeetingEvent WebExGetMeeting(string meetingId, string RecurrenceId, ref string asError)
        {
            MeetingSeriesObjectForListMeeting m = null;
            WebExMeetingL1 meeting = null;
            JalvoNo.WebExMeeting meetingLevel0 = null;

            try
            {
                if (this.IsPMRId(meetingId))
                {
                    meetingLevel0 = restClient.WebExGetPMRMeeting(meetingId);
                }
                else
                {
                    meeting = restClient.WebExGetMeetingL1(meetingId);
                    if ((meeting != null) && (meeting.Items != null))
                    {
                        // Only the first item is used; an empty Items list throws inside the try
                        // and is logged like any other failure.
                        m = meeting.Items[0];
                    }
                    
                    if (m != null)
                    {
                        // With RecurrenceId empty and a non-null series id nothing more is
                        // fetched, so the list item below becomes the result.
                        if (!string.IsNullOrEmpty(RecurrenceId) || (m.MeetingSeriesId == null))
                        {
                            if (!string.IsNullOrEmpty(m.MeetingSeriesId))
                            {
                                meetingId = m.MeetingSeriesId + @"_" + RecurrenceId;
                                meetingLevel0 = restClient.WebExGetPMRMeeting(meetingId);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                WebEx.Log.Error("Exception in WebEx::WebExGetMeeting() [{0}]", e.ToString());
                asError = "Exception in WebEx::WebExGetMeeting() [{0}]" + e.ToString();
            }
            // Fallback used when no full meeting was fetched, either because no occurrence was
            // requested or because its fetch threw; the list item's fields are copied into a new
            // meeting object.
            if (m != null && meetingLevel0 == null)
            {
                meetingLevel0 = new JalvoNo.WebExMeeting();
                meetingLevel0.Id = m.Id;
                meetingLevel0.MeetingNumber = m.MeetingNumber;
                meetingLevel0.Agenda = m.Agenda;
                meetingLevel0.ExcludePassword = m.ExcludePassword;
                // The password is blanked when the item marks it as excluded.
                meetingLevel0.Password = m.ExcludePassword ? string.Empty : m.Password;
                meetingLevel0.Timezone = m.Timezone;
                meetingLevel0.Start = m.Start;
                meetingLevel0.End = m.End;
                meetingLevel0.WebLink = m.WebLink;
                meetingLevel0.EnabledAutoRecordMeeting = m.EnabledAutoRecordMeeting;
                meetingLevel0.EnabledJoinBeforeHost = m.EnabledJoinBeforeHost;
                meetingLevel0.EnableAutomaticLock = m.EnableAutomaticLock;
                meetingLevel0.AutomaticLockMinutes = m.AutomaticLockMinutes;
                meetingLevel0.Telephony = m.Telephony;
                meetingLevel0.UnlockedMeetingJoinSecurity = m.UnlockedMeetingJoinSecurity;
                meetingLevel0.ScheduledType = m.ScheduledType;
                meetingLevel0.AudioConnectionOptions = m.AudioConnectionOptions;
            }
            if (meetingLevel0 != null)
            {
                IWebExMeetingEvent zoomMeeting = new WebExMeetingEvent();
                zoomMeeting.Set(meetingLevel0);
                return zoomMeeting;
            }
            return null;
        }
        /// <summary>
        /// A personal-room id is deleted directly; other ids are looked up first to choose the
        /// target. The target is the whole series when RecurrenceId is empty and a series exists,
        /// the meeting's own id when it has no series, and otherwise "series_recurrence". When the
        /// lookup yields no item nothing is deleted, and errors reach only the log and asError.
        /// </summary>
        public void WebExDeleteMeeting(string meetingId, string RecurrenceId, ref string asError)
        {
            try
            {
                if (this.IsPMRId(meetingId))
                {
                    restClient.WebExDeleteMeeting(meetingId);
                }
                else
                {
                    WebExMeetingL1 meetingsL1 = null;
                    MeetingSeriesObjectForListMeeting m = null;

                    meetingsL1 = restClient.WebExGetMeetingL1(meetingId);
                    if ((meetingsL1 != null) && (meetingsL1.Items != null))
                    {
                        m = meetingsL1.Items[0];
                    }
                    if (m != null)
                    {
                        if (string.IsNullOrEmpty(RecurrenceId) && (m.MeetingSeriesId != null))
                        {
                            meetingId = m.MeetingSeriesId;
                        }
                        else if (string.IsNullOrEmpty(m.MeetingSeriesId))
                        {
                            meetingId = m.Id;
                        }
                        else
                        {
                            meetingId = m.MeetingSeriesId + @"_" + RecurrenceId;
                        }
                        
                        restClient.WebExDeleteMeeting(meetingId);
                    }
                }
            }
            catch (Exception e)
            {
                WebEx.Log.Error("Exception in WebEx::WebExDeleteMeeting() [{0}]", e.ToString());
                asError = "Exception in WebEx::WebExDeleteMeeting() [{0}]" + e.ToString();
            }
        }

        /// <summary>
        /// Returns the resulting meeting number or id, or an empty string on failure. The id is
        /// resolved as in WebExDeleteMeeting. Personal-room meetings, and requests that ask for the
        /// personal room, are replaced by scheduling a new meeting and then deleting the old one;
        /// other meetings are edited in place after their invitees are reconciled.
        /// </summary>
        public string WebExEditMeeting(string meetingId, IWebExMeetingEvent meetingRequest, string RecurrenceId, ref string asError)
        {
            JalvoNo.WebExMeeting mutableMeeting = meetingRequest.Get();

            MeetingSeriesObjectForListMeeting m = null;
            // Keeps the caller's original id, because meetingId may be rewritten below to a series
            // or occurrence id.
            string tbId = meetingId;
            string tbCoHost = string.Empty;
            string tbHostEmail = string.Empty;

            try
            {
                if (!IsPMRId(meetingId))
                {
                    WebExMeetingL1 meetingsL1 = null;

                    meetingsL1 = restClient.WebExGetMeetingL1(meetingId);
                    if ((meetingsL1 != null) && (meetingsL1.Items != null))
                    {
                        m = meetingsL1.Items[0];
                        if (m != null)
                        {
                            if (string.IsNullOrEmpty(RecurrenceId) && (m.MeetingSeriesId != null))
                            {
                                meetingId = m.MeetingSeriesId;
                            }
                            else if (string.IsNullOrEmpty(m.MeetingSeriesId))
                            {
                                meetingId = m.Id;
                            }
                            else
                            {
                                meetingId = m.MeetingSeriesId + @"_" + RecurrenceId;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                WebEx.Log.Error("Exception in WebEx::WebExEditMeeting() [{0}]", e.ToString());
                asError = "Exception in WebEx::WebExEditMeeting() [{0}]" + e.ToString();
            }

            // A failed lookup above only fills asError; the replace branch can still run, but the
            // in-place branch needs m, so in that case the method returns an empty string.
            if (IsPMRId(meetingId) || meetingRequest.WebExUsePersonalRoom)
            {
                try
                {
                    // Scheduling comes first, so when it yields null the old meeting is left
                    // untouched.
                    IWebExMeetingEvent scheduledMeeting = ScheduleWebExMeeting(meetingRequest , ref asError);
                    if (scheduledMeeting != null)
                    {
                        // For non-personal-room meetings the original id is passed, so
                        // WebExDeleteMeeting repeats its own lookup and picks the series, meeting
                        // or occurrence.
                        if (IsPMRId(meetingId))
                            WebExDeleteMeeting(meetingId, RecurrenceId, ref asError);
                        else
                            WebExDeleteMeeting(tbId, RecurrenceId, ref asError);
                        // The request gets the new meeting's password, phone numbers and link. For
                        // a personal-room result its Id is copied too and the personal-room id is
                        // returned; otherwise the new meeting id is returned.
                        if (IsPMRId(scheduledMeeting.PMRId))
                        {
                            meetingRequest.password = scheduledMeeting.password;
                            meetingRequest.PhoneNumbers = scheduledMeeting.PhoneNumbers;
                            meetingRequest.WebLink = scheduledMeeting.WebLink;
                            meetingRequest.Id = scheduledMeeting.Id;
                            return scheduledMeeting.PMRId;
                        }
                        else
                        {
                            meetingRequest.password = scheduledMeeting.password;
                            meetingRequest.PhoneNumbers = scheduledMeeting.PhoneNumbers;
                            meetingRequest.WebLink = scheduledMeeting.WebLink;
                            return scheduledMeeting.Id;
                        }
                    }
                }
                catch (Exception e)
                {
                    WebEx.Log.Error("Exception in WebEx::WebExEditMeeting() [{0}]", e.ToString());
                    asError = "Exception in WebEx::WebExEditMeeting() [{0}]" + e.ToString();
                }
            }
            else if (m != null)
            {
                tbHostEmail = m.HostEmail;
                try
                {

                    List<JalvoNo.WebExInviteeObjectForCreateMeeting> tbList = null;
                    // Invitees are taken off the meeting object before the edit call and are
                    // handled separately through the invitee endpoints.
                    if (meetingRequest.Invitees != null)
                    {
                        tbList = mutableMeeting.Invitees;
                        mutableMeeting.Invitees = null;
                    }
                    if ((tbList != null) && (tbList.Count > 0))
                    {
                        // Matches invitees by lowercased email. Matched pairs are dropped from
                        // both lists, leftover existing invitees are deleted unless they are
                        // co-hosts, and leftover requested ones are created. Example: existing {a,
                        // b, c as co-host} and requested {B, d} means a is deleted, c is kept and
                        // recorded in tbCoHost, and d is created.
                        JalvoNo.WebExGetInviteeObjectList i0 = restClient.WebExListMeetingInvitees(m.Id);
                        if ((i0 != null) && (i0.Items != null) && (i0.Items.Count > 0) && (tbList != null) && (tbList.Count > 0))
                        {
                            // Both loops run backwards so that RemoveAt does not shift entries not
                            // yet visited; break stops at the first match for each existing
                            // invitee.
                            for (int i = i0.Items.Count - 1; i >= 0; i--)
                            {
                                for (int j = tbList.Count - 1; j >= 0; j--)
                                {
                                    if (i0.Items[i].Email.ToLower() == tbList[j].Email.ToLower())
                                    {
                                        i0.Items.RemoveAt(i);
                                        tbList.RemoveAt(j);
                                        break;
                                    }
                                }
                            }
                        }
                        if ((i0 != null) && (i0.Items != null) && (i0.Items.Count > 0))
                        {
                            for (int i = 0; i < i0.Items.Count; i++)
                            {
                                if (!i0.Items[i].CoHost)
                                {
                                    try
                                    {
                                        // A failed delete of one invitee is ignored so the rest of
                                        // the edit goes on.
                                        restClient.WebExDeleteMeetingInvitee(i0.Items[i].Id);
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }
                                else
                                {
                                    tbCoHost = i0.Items[i].Email;
                                }
                            }
                        }
                        if ((tbList != null) && (tbList.Count > 0))
                        {
                            for (int i = 0; i < tbList.Count; i++)
                            {
                                JalvoNo.WebExCreateInviteeObject tbo = new JalvoNo.WebExCreateInviteeObject();
                                tbo.MeetingId = m.Id;
                                tbo.DisplayName = tbList[i].DisplayName;
                                tbo.Email = tbList[i].Email;
                                tbo.CoHost = tbList[i].CoHost;
                                restClient.WebExCreateMeetingInvitee(tbo);
                            }
                        }
                    }
                    // After the edit the meeting is read back so its meeting number can be
                    // returned; if that read gives null, the request gets the list item's password
                    // and the method returns an empty string.
                    mutableMeeting.SendEmail = false;
                    restClient.WebExEditMeeting(meetingId, mutableMeeting);
                    JalvoNo.WebExMeeting meet = null;
                    meet = restClient.WebExGetPMRMeeting(meetingId);

                    if (meet != null)
                    {
                        return meet.MeetingNumber;
                    }
                    if (m != null)
                        meetingRequest.password = m.Password;

                }
                catch (Exception e)
                {
                    string sError = e.ToString();
                    if (e.InnerException is System.Net.WebException && ((System.Net.WebException)e.InnerException).Response != null)
                    {
                        string sJson;
                        using (StreamReader reader = new StreamReader(((System.Net.WebException)e.InnerException).Response.GetResponseStream()))
                            sJson = reader.ReadToEnd();
                        if (!string.IsNullOrEmpty(sJson))
                        {
                            WebExErrorResponse webError = ConvertToWebExExceptionData(sJson);
                            if ((webError != null) && (webError.Errors != null) && (webError.Errors.Count > 0))
                            {
                                sError = webError.Errors[0].Description;
                            }
                            // Only when a JSON body was read and a co-host was seen, the host
                            // email is put in front of the description inside double angle
                            // brackets.
                            if (!string.IsNullOrEmpty(tbCoHost))
                                sError = "<<" + tbHostEmail + ">>" + sError;
                        }
                    }
                    WebEx.Log.Error("Exception in WebEx::WebExEditMeeting() [{0}]", sError);
                    asError = "Exception in WebEx::WebExEditMeeting() [{0}]" + sError;
                }
            }
            return "";
        }

        /// <summary>
        /// Valid only when the lookup returns exactly one person; no match, several matches or a
        /// failed lookup give false.
        /// </summary>
        public bool WebExIsValidUser(string user, ref string asError)
        {
            WebExPersonList personList = null;
            bool bRetVal = false;

            try
            {
                personList = restClient.WebExGetUserInfo(user);
            }
            catch (Exception e)
            {
                WebEx.Log.Error("Exception in WebEx::WebExIsValidUser() [{0}]", e.ToString());
                asError = "Exception in WebEx::WebExIsValidUser() [{0}]" + e.ToString();
            }
            if ((personList != null) && (personList.Items.Count ==1))
            {
                bRetVal = true;
            }
            else
            {
                bRetVal = false;
            }
            return bRetVal;
        }
        /// <summary>
        /// Does nothing before a successful Init; Login's interactive sign-in reads the client id
        /// stored here.
        /// </summary>
        public void SetWebExOAUTHParameters(string asClientId, string asClientSecret)
        {
            if (restClient != null)
            {
                restClient.WebExClientId = asClientId;
                restClient.WebExClientSecret = asClientSecret;
            }
        }
    }
}
