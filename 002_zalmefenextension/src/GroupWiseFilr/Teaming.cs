/*
 * Wraps a REST web-service client and a cookie-based web login behind one COM-visible session
 * object that reads and writes folders, files, users, shares and mail attachments on a
 * file-sharing server. Init stores the credentials, applies any recorded proxy, builds a fresh
 * restClient, and copies the signed-in user's ID, disk figures and sharing and mail-attachment
 * policy into fields that the properties expose. Most query methods make one REST call and pass
 * any exception to ResolveException, which maps it to a result code and may try a redirect login;
 * on SUCCESS they repeat the call once, otherwise they rethrow. Paged listings advance an offset
 * by each page's Count until it reaches Total. Call SetProxyInformation before Init, and call Init
 * before any method that uses restClient or m_lCurrentUserId.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Net;
using System.Text;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Web;


using System.Runtime.Serialization.Json;
using FilrLog;
using JalvoNo;
using FilrIpcClientLib;
using FilrRestLib;
using HtmlAgilityPack;


namespace GroupWiseFilr
{
	/// <summary>
	/// Exposed to COM so a native host can create it. One instance holds one server session: the
	/// URL, credentials, cookie jar and REST client all live on it, and the methods below read them
	/// after Init has run.
	/// </summary>
	[ComVisible(true)]
	public class Teaming : ITeaming
	{
		/// <summary>
		/// Base server URL as passed to Init. The REST client receives it unparsed, while the
		/// cookie, website-login and WebDAV methods parse it with new Uri, which throws
		/// UriFormatException unless it is absolute.
		/// </summary>
		protected string								m_Url;
		/// <summary>
		/// Plain-text user name, kept for the REST client and sent again by the form logins in
		/// DoWebsiteAuth and TryiChainLogin through the UserName property.
		/// </summary>
		protected string								m_UserName;
		/// <summary>
		/// Plain-text password, used the same way as m_UserName through the Password property.
		/// </summary>
		protected string								m_Password;
		protected string								m_AccessToken;
		/// <summary>
		/// Starts true and is set to false only when TryiChainLogin gets session cookies back from
		/// a redirect carrying 'ICSIBroker'.
		/// </summary>
		protected bool									m_IsDirectAuth;
		protected ITreeEntry							m_Root;
		protected long									m_lRootBinderId;
		/// <summary>
		/// Cookie jar shared by DoWebsiteAuth and TryiChainLogin: both attach it to their requests,
		/// so cookies the server sets land here. SetCookies, GetCookies and ClearWebsiteAuthCookie
		/// then read it back for the URL in m_Url.
		/// </summary>
		protected System.Net.CookieContainer			m_Cookies;
		/// <summary>
		/// Numeric ID of the signed-in user, parsed from the profile in Init. GetFilrSharedWithMe
		/// sends it and the WebDAV path methods compare file creators against it, so both need a
		/// successful Init first.
		/// </summary>
		public long                                     m_lCurrentUserId;
        /// <summary>
        /// Quota loaded once in Init; unlike the usage figure it is never refreshed afterwards.
        /// </summary>
        private long                                    m_nDiskSpaceQuota;
        /// <summary>
        /// Usage loaded in Init and refreshed on every read of DiskSpaceUsed that reaches the
        /// server.
        /// </summary>
        private long                                    m_nDiskSpaceUsed;
        /// <summary>
        /// The mail-attachment policy fields from here down are copied from the profile's
        /// EmailPluginConfig in Init. They keep their defaults (false or 0) when that block is
        /// absent, and Init rewrites AttachmentPolicy and ModifyPolicyLimits when the raw values
        /// conflict.
        /// </summary>
        private bool                                    m_bEmailPluginEnabled;
        /// <summary>
        /// True only when both the global and the workspace share configuration allow public links.
        /// </summary>
        private bool                                    m_bAllowPublicSharing;
        private bool                                    m_bAllowPublicAttachmentSharing;
        private bool                                    m_bAttachmentPolicy;
        private long                                    m_nAttachmentSize;
        private bool                                    m_bExpirationPolicy;
        private int                                     m_nDaysToExpire;
        private int                                     m_nDownloadLimit;
        private bool                                    m_bModifyPolicyLimits;
        private bool                                    m_bOverridePolicy;

        /// <summary>
        /// Proxy settings recorded by SetProxyInformation. They take effect only when
        /// CheckProxySettings runs, and Init runs it before building the REST client.
        /// </summary>
        protected bool m_bIsProxy;
        protected string m_asProxyServer;
        protected string m_asProxyUserName;
        protected string m_asProxyPassword;
        /// <summary>
        /// Set by SetProxyInformation and cleared by ClearProxyInformation, so a stored 'no proxy'
        /// choice can be told apart from no choice at all.
        /// </summary>
        protected bool m_bIsProxyInfoSet;

        /// <summary>
        /// Result codes returned by Init, the login helpers and ExceptionToErrorCode. Zero means
        /// success, and the named groups start at 0x10 (network), 0x20 (HTTP) and 0x30 (SOAP), with
        /// the low digit picking the case.
        /// </summary>
        public const uint SUCCESS = 0;
        public const uint ERROR_GENERAL = 1;
        public const uint ERROR_CREDENTIALS = 2;
        public const uint ERROR_NO_BINDER_BY_ID = 3;
        /// <summary>
        /// Plain ERROR_WEB also covers a REST client that failed to initialise in Init, not only an
        /// unclassified WebException status.
        /// </summary>
        public const uint ERROR_WEB = 0x10;
        public const uint ERROR_WEB_HOST = 0x11;
        public const uint ERROR_WEB_CONNECT = 0x12;
        public const uint ERROR_WEB_RECEIVE = 0x13;
        public const uint ERROR_HTTP = 0x20;
        public const uint ERROR_HTTP_PATH = 0x21;
        public const uint ERROR_HTTP_REDIRECT = 0x22;
        public const uint ERROR_HTTP_CONFLICT = 0x23;
        public const uint ERROR_HTTP_UNAUTHORIZED = 0x24;
        public const uint ERROR_HTTP_PROXY_FAIL = 0x25; // Cannot connect to proxy.
        public const uint ERROR_SOAP = 0x30;



        /// <summary>
        /// Public REST client, created anew by every Init call. InitRestClient sets it to null if
        /// its setup throws. Most methods below call it with no null check, so they depend on a
        /// successful Init.
        /// </summary>
        public FilrRestLib.WebServiceClient restClient;

        /// <summary>
        /// Becomes true once the first /self call in Init reports completed multi-factor setup. A
        /// later Init on the same instance then skips that call and loads the profile through
        /// GetCurrentFilrUserDetails instead.
        /// </summary>
        private bool bMultiFactorAuthenticationTried = false;

        /// <summary>
        /// One logger shared by all instances; accountReset, being static, logs through it as well.
        /// </summary>
        private static readonly IFilrLog _log = FilrLogManager.GetLogger(typeof(Teaming));
        public static IFilrLog Log { get {return _log; } }

		/// <summary>
		/// Native certificate check in gwmsb1, used by ValidateServerCertificate as a fallback. A
		/// return of zero counts as acceptance.
		/// </summary>
		[DllImport("gwmsb1", CharSet = CharSet.Unicode)]
		private static extern int _AuthServerCertificates(string server, byte[] cert, int certSize, int caller);

		/// <summary>
		/// WinINet import that writes a cookie into the per-user WinINet store, so WinINet-based
		/// components see the same session. It returns false on failure.
		/// </summary>
		[DllImport("wininet.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern bool InternetSetCookie(string lpszUrlName, string lpszCookieName, string lpszCookieData);

		/// <summary>
		/// Besides its defaults, the constructor changes process-wide settings. The certificate
		/// callback and the TLS 1.2-only protocol on ServicePointManager apply to every
		/// HttpWebRequest in the AppDomain, not only to this instance, and each new instance sets
		/// them again.
		/// </summary>
		public Teaming()
		{
			m_AccessToken = "";
			m_IsDirectAuth = true;
			m_lRootBinderId = 0;
            m_Cookies = new System.Net.CookieContainer();

            // The same callback is handed to the REST client in InitRestClient, so both HTTP
            // stacks apply one acceptance rule.
            System.Net.ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Accepts a certificate with no SSL policy errors outright. Otherwise it passes the raw
        /// certificate bytes to the native _AuthServerCertificates with a null server name and
        /// accepts only if that returns zero.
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
        /// Handed to the REST client's constructor in Init as its account-reset callback. It
        /// returns the IPC library's result, logging and returning false when that fails or throws.
        /// </summary>
        public static bool accountReset()
        {
            bool rval = false;

            try
            {
                rval = FilrIpcClientLib.IpcClient.accountReset();
                if (!rval)
                {
                    Log.Error("IpcClient::accountReset() failed.");
                    return rval;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception in FilrAPI::accountReset() - [{0}]", ex.ToString());
                rval = false;
            }

            return rval;
        }


        /// <summary>
        /// Must run after Init has set m_Url and the credentials. On any exception it logs and
        /// nulls restClient, which Init then reports as ERROR_WEB.
        /// </summary>
        private void InitRestClient()
        {
            try
            {
                restClient.validateFunction = ValidateServerCertificate;
                restClient.initializeClient(m_Url, m_UserName, m_Password);
            }
            catch (Exception ex)
            {
                Log.Error("Exception in InitRestClient() [{0}]", ex.ToString());
                restClient = null;
            }
        }

        //If the proxy server information is set, we'll set the default proxy.
        public void CheckProxySettings()
            {
            // WebRequest.DefaultWebProxy is process-wide, so this changes the proxy for every
            // later request that uses the default, with local addresses bypassed because the
            // second argument is true. When m_bIsProxy is false or the server is empty, the
            // current default proxy is left untouched rather than reset.
            if (m_bIsProxy && (!string.IsNullOrEmpty(m_asProxyServer)))
            {
                WebRequest.DefaultWebProxy = new WebProxy(m_asProxyServer, true)
                {
                    Credentials = new NetworkCredential(m_asProxyUserName, m_asProxyPassword)
                };
            }
        }

        /// <summary>
        /// Only records the values and marks them as set. Nothing is applied until
        /// CheckProxySettings runs, so call this before Init.
        /// </summary>
        public void SetProxyInformation(bool bIsProxy, string proxyServer, string username, string password)
        {
            m_bIsProxy = bIsProxy;
            m_asProxyServer = proxyServer;
            m_asProxyUserName = username;
            m_asProxyPassword = password;
            m_bIsProxyInfoSet = true;
        }

        /// <summary>
        /// m_bIsProxy alone is false both after ClearProxyInformation and after an explicit
        /// no-proxy setting; this flag tells the two apart.
        /// </summary>
        public bool IsProxyInformationSet()
        {
            return m_bIsProxyInfoSet;
        }

        /// <summary>
        /// Resets only the stored values. A proxy that CheckProxySettings already put into
        /// WebRequest.DefaultWebProxy stays in place.
        /// </summary>
        public void ClearProxyInformation()
        {
            m_bIsProxyInfoSet = false;
            m_bIsProxy = false;
            m_asProxyServer = string.Empty;
            m_asProxyUserName = string.Empty;
            m_asProxyPassword = string.Empty;
        }

        /// <summary>
        /// Opens a session and loads the user's profile into the fields. Returns SUCCESS; ERROR_WEB
        /// if the REST client could not be set up; or, if anything while loading the profile
        /// throws, whatever ResolveException makes of that exception, which may include a redirect
        /// login attempt.
        /// </summary>
        public uint Init(string url, string username, string password, bool bIsFilr)
		{
            uint lRV = SUCCESS;
			Exception exRest = null;

            m_UserName = username;
            m_Password = password;

            // A new client on every call, so calling Init again discards the previous client and
            // its state.
            restClient = new FilrRestLib.WebServiceClient(accountReset);

            try
            {
                m_Url = url;
            }
            catch (UriFormatException)
            {
                m_Url = url;
            }

            // Order matters: the proxy is applied before InitRestClient so the client's first
            // requests already use it.
            CheckProxySettings();
            InitRestClient();

            // Null here means InitRestClient caught an exception during setup.
            if (restClient != null)
            {
                restClient.SetIsFilr(bIsFilr);
                try
                {
                    //Get User details
                    FilrUser user = null;
                    //We may be calling this endpoint for the second time, authentication user may be already configured so we shouldn't call this endpoint again
                    if (bMultiFactorAuthenticationTried == false)
                    {
                        //we are not using access token for "from_mail_plugin" users. So, we use an endpooint which will work with both.
                        string user_details = restClient.GET(bIsFilr ? "/self?from_mail_plugin=true" : "/self");
                        // Records whether the client reports multi-factor setup as complete after
                        // this first call; when true, a later Init takes the else branch below.
                        bMultiFactorAuthenticationTried = restClient.MultiFactorInitializationOK();
                        

                        // A non-empty body is parsed here. The string is encoded as UTF-16
                        // (Encoding.Unicode), which DataContractJsonSerializer recognises from the
                        // bytes. A null or empty body falls back to a second request through
                        // GetCurrentFilrUserDetails.
                        if (! String.IsNullOrEmpty(user_details))
                        {
                            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(FilrUser));
                            using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(user_details)))
                            {
                                // 'as' yields null when the JSON cannot be read as a FilrUser.
                                // Example: a null user makes the user.ID read below throw a
                                // NullReferenceException, whose message matches none of the
                                // markers in ExceptionToErrorCode, so Init returns ERROR_GENERAL.
                                user = ser.ReadObject(ms) as FilrUser;
                            }
                        }
                        else
                        {
                            // Also reached when the /self call returned an empty body.
                            user = restClient.GetCurrentFilrUserDetails();
                        }

                    }
                    else
                    {
                        //login would have succeeded so far so we can use REST API safely
                        user = restClient.GetCurrentFilrUserDetails();
                    }
                    // long.Parse throws on a non-numeric ID. Like any exception in this block, it
                    // becomes Init's result code through ResolveException.
                    m_lCurrentUserId = long.Parse(user.ID);
                    m_nDiskSpaceUsed = user.DiskSpaceUsed;
                    m_nDiskSpaceQuota = user.DiskSpaceQuota;
                    // When either share-config block is missing, m_bAllowPublicSharing keeps its
                    // previous value. This if statement covers only the next line.
                    if (user.GlobalShareConfig != null && user.WorkspaceShareConfig != null)
                        m_bAllowPublicSharing = user.GlobalShareConfig.PublicLink && user.WorkspaceShareConfig.PublicLink;

                        // Runs regardless of the share-config check above. Without an
                        // EmailPluginConfig block, all mail-attachment fields keep their previous
                        // values.
                        if (user.EmailPluginConfig != null)
                        {
                            m_bEmailPluginEnabled = user.EmailPluginConfig.Enabled;
                            m_bAttachmentPolicy = user.EmailPluginConfig.AttachmentPolicy;
                            m_bAllowPublicAttachmentSharing = user.EmailPluginConfig.Anonymous;
                            m_nAttachmentSize = user.EmailPluginConfig.AttachmentSize;
                            m_bExpirationPolicy = user.EmailPluginConfig.ExpirationPolicy;
                            m_nDaysToExpire = user.EmailPluginConfig.DaysToExpire;
                            m_nDownloadLimit = user.EmailPluginConfig.DownloadLimit;
                            m_bModifyPolicyLimits = user.EmailPluginConfig.ModifyPolicyLimits;
                            m_bOverridePolicy = user.EmailPluginConfig.OverridePolicy;
                            //if server information is conflicting set clean values
                            if (m_bOverridePolicy == false && m_nAttachmentSize == 0)
                                m_bAttachmentPolicy = true;
                            else if (m_bOverridePolicy == true)
                            {
                                // Example of the clean-up: OverridePolicy false with
                                // AttachmentSize 0 forces AttachmentPolicy to true, and
                                // OverridePolicy true forces AttachmentPolicy false and
                                // ModifyPolicyLimits true, whatever the server sent.
                                m_bAttachmentPolicy = false;
                                m_bModifyPolicyLimits = true;
                            }
                        }
                    }
                catch (Exception ex)
                {
                    // Resolved after the catch block. ResolveException may attempt a redirect
                    // login, and its code becomes Init's return value.
                    exRest = ex;
                }
                if (exRest != null)
                    lRV = ResolveException(exRest);
            }
            else
                lRV = ERROR_WEB;

            return lRV;
		}


		/// <summary>
		/// Maps an exception to a result code with no side effects. A WebException is classified by
		/// its status and, for protocol errors, by its HTTP status; a SOAP fault by marker text in
		/// its message; anything else by message text. Example: a ProtocolError WebException
		/// carrying a 302 response gives ERROR_HTTP_REDIRECT.
		/// </summary>
		protected uint ExceptionToErrorCode(Exception ex)
		{
			uint lRV = SUCCESS;

            if (ex is System.ServiceModel.Security.MessageSecurityException)
            {
                // Only one level is unwrapped; the inner exception is then classified like any
                // other.
                ex = ex.InnerException;
            }
            if (ex is System.Net.WebException)
			{
				WebException wex = (WebException)ex;
				switch (wex.Status)
				{
				case WebExceptionStatus.ProtocolError:
					// A protocol error whose response is missing or not an HttpWebResponse gives
					// plain ERROR_HTTP.
					if (wex.Response is HttpWebResponse)
					{
						switch (((HttpWebResponse)wex.Response).StatusCode)
						{
						case HttpStatusCode.NotFound:
							lRV = ERROR_HTTP_PATH;
							break;

						// HttpStatusCode.Found is 302. Other redirects such as 301 or 307 fall to
						// the default case and give plain ERROR_HTTP, so ResolveException follows
						// only 302.
						case HttpStatusCode.Found:
							lRV = ERROR_HTTP_REDIRECT;
							break;

						case HttpStatusCode.Conflict:
							lRV = ERROR_HTTP_CONFLICT;
							break;

						case HttpStatusCode.Unauthorized:
							lRV = ERROR_HTTP_UNAUTHORIZED;
							break;

						default:
							lRV = ERROR_HTTP;
							break;
						}
					}
					else
						lRV = ERROR_HTTP;
					break;

				case WebExceptionStatus.NameResolutionFailure:
					lRV = ERROR_WEB_HOST;
					break;

				case WebExceptionStatus.ConnectFailure:
					lRV = ERROR_WEB_CONNECT;
					break;

				case WebExceptionStatus.ReceiveFailure:
					lRV = ERROR_WEB_RECEIVE;
					break;

				default:
					lRV = ERROR_WEB;
					break;
				}
			}
			else if (ex is System.Web.Services.Protocols.SoapException)
			{
				// SOAP faults are recognised by substrings of the message. A security exception
				// name means ERROR_CREDENTIALS, a missing-binder exception name means
				// ERROR_NO_BINDER_BY_ID, and anything else means ERROR_SOAP.
				string msg = ex.Message;

				if (msg.Contains("org.apache.ws.security.WSSecurityException"))
					lRV = ERROR_CREDENTIALS;
				else if (msg.Contains("NoBinderByTheIdException"))
					lRV = ERROR_NO_BINDER_BY_ID;
				else
					lRV = ERROR_SOAP;
			}
			else
			{
                // Exceptions from the REST client that are not WebExceptions land here. Matching
                // is a case-sensitive substring search of the message, so different wording gives
                // ERROR_GENERAL.
                string msg = ex.Message;
                if (msg.Contains("Unable to connect to the remote server"))
                {
                    lRV = ERROR_WEB_CONNECT;
                }
                else if (msg.Contains("The remote name could not be resolved"))
                {
                    // A name-resolution failure found this way gives ERROR_WEB_CONNECT, while the
                    // same failure raised as a WebException gives ERROR_WEB_HOST above.
                    lRV = ERROR_WEB_CONNECT;
                }
                else if (msg.Contains("(407)"))     // Proxy Authentication Required
                {
                    lRV = ERROR_HTTP_PROXY_FAIL;
                }
                else
                {
                    lRV = ERROR_GENERAL;
                }
			}

			return lRV;
		}


		/// <summary>
		/// Turns an exception into a result code and tries to recover in two cases: a 302 goes to
		/// HandleAuthRedirect with the Location header, and a 401 goes to TryNamLogin. Callers
		/// treat SUCCESS from here as permission to repeat the failed request once. A null
		/// exception returns SUCCESS.
		/// </summary>
		protected uint ResolveException(Exception ex)
		{
			uint lRV = SUCCESS;

			if (ex != null)
			{
				string sRedirect = null;

				lRV = ExceptionToErrorCode(ex);
				
				if (lRV == ERROR_HTTP_REDIRECT)
				{
					// A 302 can arrive as a WebException or wrapped inside a
					// MessageSecurityException, so the response is taken from whichever one holds
					// it. A missing Location header leaves ERROR_HTTP_REDIRECT as the result.
					sRedirect = ((HttpWebResponse)(ex as WebException ?? (WebException)ex.InnerException).Response).Headers["Location"];
					if (sRedirect != null)
					{
						lRV = HandleAuthRedirect(sRedirect);
					}
                }
                else if (lRV == ERROR_HTTP_UNAUTHORIZED)
                {
                    lRV = TryNamLogin(null);
                }
			}

			return lRV;
		}


		/// <summary>
		/// Copies one cookie from the .NET jar into the WinINet store for the given URI. The cookie
		/// name argument is null, so the name=value text from Cookie.ToString(), plus a Path
		/// attribute when one is set, carries the whole cookie. Example: JSESSIONID=abc with path
		/// /ssf becomes 'JSESSIONID=abc; Path=/ssf'.
		/// </summary>
		public bool SetCookie(Cookie c, Uri uri)
		{
			// Replicate the cookie.
			UriBuilder ub = new UriBuilder();
			ub.Scheme = uri.Scheme;
			if (c.Domain.IndexOf(".") == 0)
				ub.Host = c.Domain.Substring(1);
			else
				ub.Host = c.Domain;
			if (c.Port.Length > 0)
				ub.Port = int.Parse(c.Port);
			string s = c.ToString();
			if (c.Path.Length > 0)
				s += "; Path=" + c.Path;
			// The WinINet result is returned, and callers in this class do not check it.
			return InternetSetCookie(uri.ToString(), null, s);
		}


		/// <summary>
		/// Pushes every unexpired cookie the jar holds for m_Url into WinINet. Expired cookies are
		/// skipped, including a JSESSIONID that ClearWebsiteAuthCookie has marked expired.
		/// </summary>
		public void SetCookies()
		{
			Uri uri = new Uri(m_Url);
			CookieCollection cc = m_Cookies.GetCookies(uri);

			foreach (Cookie c in cc)
			{
				if (c.Expired)
					continue;
				SetCookie(c, uri);
			}
		}


		/// <summary>
		/// Builds a diagnostic string of the unexpired cookies for m_Url, values included. Returns
		/// an empty string when there are none.
		/// </summary>
		public string GetCookies()
		{
			string sRetVal = "";

			Uri uri = new Uri(m_Url);
			CookieCollection cc = m_Cookies.GetCookies(uri);

			foreach (Cookie c in cc)
			{
				if (c.Expired)
					continue;

				// One '(Name=..,Value=..,Path=..,Domain=..)' group per cookie, joined with no
				// separator.
				sRetVal += "(Name=" + c.Name +
						   ",Value=" + c.Value +
						   ",Path=" + c.Path +
						   ",Domain=" + c.Domain + ")";
			}

			return sRetVal;
		}


        /// <summary>
        /// Form-posts the user's credentials to the 'auth-up' path of the redirect target and
        /// judges the reply without following it. Success needs a Location header containing
        /// 'ICSIBroker' and at least one response cookie; those cookies go into WinINet and
        /// m_IsDirectAuth becomes false. Any other reply gives ERROR_CREDENTIALS, and transport
        /// errors from GetRequestStream or GetResponse propagate to the caller.
        /// </summary>
        protected uint TryiChainLogin(string redirect)
        {
            uint lRV = ERROR_GENERAL;

            // Create the authentication URL.
            UriBuilder ub = new UriBuilder(redirect);
            ub.Path += "auth-up";
            ub.Query = "";
            HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(ub.Uri);

            // Set the necessary options for the POST.
            ub.Port = -1;
            ub.Path = "";
            req.CookieContainer = m_Cookies;
            req.ContentType = "application/x-www-form-urlencoded";
            req.Method = "POST";
            // Redirects are not followed, so the Location header of the login reply can be
            // inspected below.
            req.AllowAutoRedirect = false;

            // Create post string and convert to a byte array.
            string s = "context={0}&url={1}&proxypath={2}&username={3}&password={4}";
            string themes = "default";
            string type = "reverse";
            // Only the user name and password are URL-encoded; the context and proxypath fields
            // are fixed values.
            string postdata = String.Format(s, themes, ub.ToString(), type, HttpUtility.UrlEncode(this.UserName), HttpUtility.UrlEncode(this.Password));
            
            // URL-encoded credentials contain only ASCII characters, so ASCII encoding loses
            // nothing for those fields.
            Byte[] bytes = System.Text.Encoding.ASCII.GetBytes(postdata);

            // Set the length and POST the login information.
            req.ContentLength = bytes.Length;
            Stream strm = req.GetRequestStream();
            strm.Write(bytes, 0, bytes.Length);
            strm.Close();

            // We don't need to MT secure the post string.
            // Clear it, just in case the GC hasn't touched it yet.
            Array.Clear(bytes, 0, bytes.Length);
            postdata = String.Empty;

            // Get the response.
            HttpWebResponse resp = (HttpWebResponse)req.GetResponse();

            if (resp != null)
            {
                // The redirect parameter is reused to hold the login reply's Location header.
                redirect = resp.Headers["Location"];
                if ((redirect != null) && redirect.Contains("ICSIBroker"))
                {
                    // Because the request carried m_Cookies, these response cookies are also
                    // stored in the shared jar, not only copied into WinINet.
                    if (resp.Cookies.Count > 0)
                    {
                        foreach (Cookie c in resp.Cookies)
                            SetCookie(c, ub.Uri);
                        lRV = SUCCESS;
						m_IsDirectAuth = false;
                    }
                    else
                        lRV = ERROR_CREDENTIALS;
                }
                else
                    lRV = ERROR_CREDENTIALS;
                // Closing the response releases the connection; the result code has already been
                // decided.
                resp.Close();
            }

            return lRV;
        }


        protected uint TryNamLogin(string redirect)
        {
            return ERROR_CREDENTIALS;
        }


		/// <summary>
		/// Logs into the server's web portal by form-posting the credentials to /ssf/s/portalLogin
		/// on the host of m_Url, with the process's default Windows credentials attached for any
		/// HTTP authentication challenge. Success is judged only by the jar holding at least one
		/// cookie for that URL afterwards, and those cookies are copied into WinINet. Redirects are
		/// followed, so cookies set along the redirect chain count too.
		/// </summary>
		public uint DoWebsiteAuth()
		{
			uint lRV = SUCCESS;

			UriBuilder ub = new UriBuilder(m_Url);
			ub.Path = "/ssf/s/portalLogin";
			ub.Query = "";
			HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(ub.Uri);

            //Get the default credentials for the current process or user.
            req.Credentials = CredentialCache.DefaultCredentials;

			// Set the necessary options for the POST.
			req.CookieContainer = m_Cookies;
			req.ContentType = "application/x-www-form-urlencoded";
			req.Method = "POST";

			// Create post string and convert to a byte array.
			string s = "j_username={0}&j_password={1}&okBtn=OK";
			// Field names j_username and j_password are the portal's form field names; both values
			// are URL-encoded.
			string postdata = String.Format(s, HttpUtility.UrlEncode(this.UserName), HttpUtility.UrlEncode(this.Password));
			Byte[] bytes = System.Text.Encoding.ASCII.GetBytes(postdata);

			// Set the length and POST the login information.
			req.ContentLength = bytes.Length;
			Stream strm = req.GetRequestStream();
			strm.Write(bytes, 0, bytes.Length);
			strm.Close();

			// Get the response.
			HttpWebResponse resp = (HttpWebResponse)req.GetResponse();

			if (resp != null)
			{
				// Cookies are read back from the jar for the login URL rather than from the
				// response object, so cookies stored earlier for that URL also count.
				CookieCollection cookies = m_Cookies.GetCookies(ub.Uri);
				if ((cookies != null) && (cookies.Count > 0))
				{
					foreach (Cookie c in cookies)
						SetCookie(c, ub.Uri);
					lRV = SUCCESS;
				}
				else
					lRV = ERROR_CREDENTIALS;
				resp.Close();
			}

			return lRV;
		}


		/// <summary>
		/// Marks each JSESSIONID cookie returned for URL as expired. SetCookies and GetCookies skip
		/// expired cookies.
		/// </summary>
		protected void ClearWebsiteAuthCookie()
		{
			Uri uri = new Uri(URL);

			CookieCollection cc = m_Cookies.GetCookies(uri);
			foreach (Cookie c in cc)
			{
				if (c.Name == "JSESSIONID")
					c.Expired = true;
			}
		}


		/// <summary>
		/// Picks a login strategy by substring of the redirect target. 'ICSLogin' goes to
		/// TryiChainLogin, 'nesp/app/plogin' goes to TryNamLogin, and a portal login page on this
		/// server's host expires the session cookie. Only the two helpers can return SUCCESS; every
		/// other case returns ERROR_HTTP_REDIRECT.
		/// </summary>
		public uint HandleAuthRedirect(string redirect)
		{
			uint lRV = SUCCESS;

			// The checks run in order and the first match wins, so a URL containing both markers
			// is treated as 'ICSLogin'.
			if (redirect.Contains("ICSLogin"))
			{
				lRV = TryiChainLogin(redirect);
			}
            else if (redirect.Contains("nesp/app/plogin"))
            {
                lRV = TryNamLogin(redirect);
            }
            else if (redirect.Contains("ssf/s/portalLogin"))
			{
				Uri self = new Uri(URL);
				Uri loginredir = new Uri(redirect);

				// Only the hosts are compared, not scheme or port. Uri normalises host names to
				// lower case, so a difference in case does not matter.
				if (loginredir.Host == self.Host)
					ClearWebsiteAuthCookie();
				// Still reported as a redirect after the cookie is cleared, so callers rethrow
				// instead of retrying.
				lRV = ERROR_HTTP_REDIRECT;
			}
            else
                lRV = ERROR_HTTP_REDIRECT;

			return lRV;
		}


#region Properties
		public string URL { get { return m_Url; }}
		public string UserName { get { return m_UserName; }}
		public string Password { get { return m_Password; }}
		public bool IsDirectAuth 
        { 
            get 
            { 
                return m_IsDirectAuth;
            } 
        }
		
		public long DiskSpaceQuota 
        { 	
            get 
            {
                return m_nDiskSpaceQuota;
            } 
        }


        /// <summary>
        /// These policy properties return what Init loaded; reading them makes no server call.
        /// </summary>
        public bool IsEmailPluginEnabled { get { return m_bEmailPluginEnabled; } }
        public int EmailDaysToExpire { get { return m_nDaysToExpire; } }
        public int EmailDownloadLimit { get { return m_nDownloadLimit; } }
        public bool AllowPublicSharing { get { return m_bAllowPublicSharing; } }
        public bool AllowAttachmentPublicSharing { get { return m_bAllowPublicAttachmentSharing; } }

        public bool AttachmentPolicy { get { return m_bAttachmentPolicy; } }
        public long AttachmentSize { get { return m_nAttachmentSize; } }
        public bool ExpirationPolicy { get { return m_bExpirationPolicy; } }
        public bool ModifyPolicyLimits { get { return m_bModifyPolicyLimits; } }
        public bool OverridePolicy { get { return m_bOverridePolicy; } }

        /// <summary>
        /// Unlike the other properties, this makes a server call on every read. On success it
        /// refreshes the cached usage; on any failure, including a null restClient, it silently
        /// returns the last value from Init or an earlier read.
        /// </summary>
        public long DiskSpaceUsed { 	
			get
            {
                try
                {
                    JalvoNo.FilrUser user = restClient.GetCurrentUserDetails();
                    if(user != null)
                        m_nDiskSpaceUsed = user.DiskSpaceUsed;
                }
                catch (Exception)
                {
                }

                return m_nDiskSpaceUsed;
            }
        }
#endregion


        /// <summary>
        /// Three-state cache for GetFilesCanNeverExpire: -1 means not fetched yet, 1 means shares
        /// may never expire, and 0 means they must expire.
        /// </summary>
        private int m_nSharesCanNeverExpire = -1;



		/// <summary>
		/// Returns a tree entry for one binder, or null when the lookup throws or returns nothing.
		/// Errors are swallowed here rather than passed to ResolveException, so no redirect login
		/// is attempted.
		/// </summary>
		public ITreeEntry GetWorkspaceTreeEntry(long id)
		{
			ITreeEntry entry = null;
            JalvoNo.FilrBinder binder = null;
            try
            {
                binder = restClient.GetBinderDetails(id.ToString());
            }
            catch (Exception)
            {
            }
            if (binder != null)
            {
                entry = TreeEntry.Create(this, binder);
            }

			return entry;
		}


        /// <summary>
        /// Lists the files shared with the signed-in user as TreeFileEntry objects, using
        /// m_lCurrentUserId from Init. It reads a single response with no paging, and any failure
        /// gives an empty list.
        /// </summary>
        public IEnumerable GetFilrSharedWithMe()
        {
            ArrayList list = new ArrayList();

            JalvoNo.FilrChildLibraryFiles shares = null;
            try
            {
                ///self/files_shared_with_user/93/library_files
                shares = restClient.ListFilesSharedWithUser(m_lCurrentUserId.ToString());
            }
            catch (Exception)
            {
            }
            if (shares != null)
            {
                foreach (JalvoNo.FilrChildLibraryFileItem item in shares.Items)
                {
                    list.Add(new TreeFileEntry(this, item));
                }
            }
            return list;
        }


        //Added this function to read from root binder getMyFilesFolder API
        public IEnumerable GetMyFilesEntries()
        {
            // Collects the user's own files page by page. Each call starts at offset, which grows
            // by the page's Count until it reaches Total. Example: Total 230 with pages of 100
            // makes calls at 0, 100 and 200 and stops at 230. A failed page ends the loop and
            // keeps what was collected so far.
            ArrayList list = new ArrayList();

            JalvoNo.FilrChildLibraryFiles children = null;

            bool done = false;
            int offset = 0;
            while (!done)
            {
                try
                {
                    ///self/my_files/library_files?first=0&count=100
                    children = restClient.GetMyFilesEntries(offset);
                }
                catch (Exception)
                {
                    children = null;
                }
                if (children != null)
                {
                    foreach (JalvoNo.FilrChildLibraryFileItem item in children.Items)
                    {
                        list.Add(new TreeFileEntry(this, item));
                    }

                    offset += children.Count;
                    if (offset >= children.Total)
                        done = true;
                }
                else
                    done = true;
            }

            return list;
        }



        /// <summary>
        /// Appends a TreeEntry for each binder in bl, in the order the server returned them.
        /// </summary>
        protected void AddNodesToList(ArrayList list, JalvoNo.FilrBinderList bl, int iCurDepth, int iMaxDepth)
		{
            foreach (JalvoNo.FilrBinder bt in bl.BinderList)
            {
                    list.Add(TreeEntry.Create(this, bt));
            }
		}


		/// <summary>
		/// Depth 0 returns only the binder itself; any other depth returns one level of its
		/// children. Workspaces are read in one call, while folders are paged by offset until
		/// Total. Exceptions from restClient propagate to the caller, unlike in
		/// GetWorkspaceTreeEntry.
		/// </summary>
		public IEnumerable GetWorkspaceTree(long id, int depth)
		{
			ArrayList list = new ArrayList();

			if (depth == 0)
			{
                JalvoNo.FilrBinder binder = restClient.GetBinderDetails(id.ToString());
				list.Add(TreeEntry.Create(this, binder));
			}
			else
			{
                JalvoNo.FilrBinder binder = restClient.GetBinderDetails(id.ToString());
                JalvoNo.FilrBinderList bl = null;

                // An entity type other than 'workspace' or 'folder' leaves bl null on the first
                // pass, so the loop ends with an empty list.
                string entry_type = binder.EntityType;

				bool done = false;
				int offset = 0;
				while (!done)
				{
					if (entry_type == "workspace")
					{
						bl = restClient.GetWorkspaceChildren(id.ToString());
						done = true;	// Workspaces are not allowed to be bigger than 1000 entries.
					}
					else if (entry_type == "folder")
					{
						// Folders are paged: offset is passed on each call and advanced below by
						// the page's Count.
						bl = restClient.GetFolderChildren(id.ToString(), offset);
					}

					if (bl != null)
					{
						offset += bl.Count;
						AddNodesToList(list, bl, 1, depth);
						// Total is read from the latest page, and the loop ends once the
						// accumulated offset reaches it.
						if (offset >= bl.Total)
							done = true;
					}
					else
						done = true;
				}
			}

			return list;
		}




		public IEnumerable GetFolderTree(long id, int depth)
		{
            ArrayList list = new ArrayList();
            
            // Not going to do this until we have a better idea of how to use the folder's REST API. */

			return list;
        }




        /// <summary>
        /// Requests one page of users by first and count. Example: (40, 20) requests
        /// /users?first=40&amp;count=20. On a failure that ResolveException turns into SUCCESS, the
        /// same request is sent once more; any other code rethrows the original exception.
        /// </summary>
        public IEnumerable GetUsers(int iFirstEntry, int nMaxEntries)
        {
            ArrayList list = new ArrayList();

            Exception exGetUsers = null;
            JalvoNo.FilrUserList users = null;
            string rest_api = "/users?first={0}&count={1}";
            string json_data = null;

            rest_api = string.Format(rest_api, iFirstEntry, nMaxEntries);
            try
            {
                json_data = restClient.GET(rest_api);
            }
            catch (Exception ex)
            {
                exGetUsers = ex;
            }

            if (exGetUsers != null)
            {
                if (ResolveException(exGetUsers) == SUCCESS)
                {
                    json_data = restClient.GET(rest_api);
                }
                else
                    throw exGetUsers;
            }

            if (json_data != null)
                users = JalvoNo.FilrUserList.ConvertToFilrUserList(json_data);
            foreach (JalvoNo.FilrUser user in users.UserList)
            {
                // Each user record is wrapped in a User bound to this session.
                list.Add(new User(this, user));
            }
            return list;
        }



        /// <summary>
        /// Finds the binder's link tagged 'team_members', GETs it and turns each member's principal
        /// into a UserBrief. Only the first such link is used. The whole lookup runs at most twice:
        /// again only when the first attempt throws and ResolveException returns SUCCESS; other
        /// codes rethrow. A missing link or a null reply gives an empty list.
        /// </summary>
        public IEnumerable GetTeamMembers(long iWorkspaceId)
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();

            Exception exGetTeamMembers = null;
            JalvoNo.FilrTeamMemberList members = null;

            try
            {
                FilrBinder bind = restClient.GetBinderDetails(iWorkspaceId.ToString());
                foreach (Link teamLink in bind.Links)
                {
                    if (teamLink.Tag == "team_members")
                    {
                        string fulllink = teamLink.HREF + "?first=0;&count=-1";
                        string json_data = restClient.GET(teamLink.HREF);
                        if (json_data == null)
                            break;
                        members = JalvoNo.FilrTeamMemberList.ConvertFromJsonToFilrPrincipalList(json_data);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                exGetTeamMembers = ex;
            }

            if (exGetTeamMembers != null)
            {
                if (ResolveException(exGetTeamMembers) == SUCCESS)
                {
                    FilrBinder bind = restClient.GetBinderDetails(iWorkspaceId.ToString());
                    foreach (Link teamLink in bind.Links)
                    {
                        if (teamLink.Tag == "team_members")
                        {
                            string fulllink = teamLink.HREF + "?first=0;&count=-1";
                            string json_data = restClient.GET(teamLink.HREF);
                            if (json_data == null)
                                break;
                            members = JalvoNo.FilrTeamMemberList.ConvertFromJsonToFilrPrincipalList(json_data);
                            break;
                        }
                    }
                }
                else
                    throw exGetTeamMembers;
            }

            if (members != null)
            {
                foreach (JalvoNo.FilrTeamMember user in members.UserList)
                {
                    list.Add(new UserBrief(this, user.Principal));
                }
            }

            return list;
        }




        /// <summary>
        /// Single request for the user's teams, with the retry-once rule; each binder becomes a
        /// Team.
        /// </summary>
        public IEnumerable GetMyTeams()
        {
            ArrayList list = new ArrayList();

            JalvoNo.FilrBinderList teams = null;
            Exception exGetMyTeams = null;
            try
            {
                teams = restClient.GetMyTeams();
            }
            catch (Exception ex)
            {
                exGetMyTeams = ex;
            }

            if (exGetMyTeams != null)
                {
                if (ResolveException(exGetMyTeams) == SUCCESS)
                {
                    teams = restClient.GetMyTeams();
                    }
                else
                    throw exGetMyTeams;
                }
                foreach (JalvoNo.FilrBinder bt in teams.BinderList)
                {
                list.Add(new Team(this, bt));
            }
            return list;
        }



        /// <summary>
        /// Return teaming folders and workspaces in My Favorites.
        /// 
        /// This was introduced in 9.1.0.
        /// </summary>
        /// <returns>An enumerable of <see cref="ITreeEntry"/> of teaming folders and workspaces user 
        /// "bookmarked" (favorited).</returns>
        public IEnumerable GetMyFavorites()
        {
            // Follows the same single-request, retry-once pattern as GetMyTeams, but builds each
            // entry through TreeEntry.Create.
            ArrayList list = new ArrayList();

            JalvoNo.FilrBinderList favorites = null;
            Exception exGetMyFavorites = null;
            try
            {
                favorites = restClient.GetMyFavorites();
            }
            catch (Exception ex)
            {
                exGetMyFavorites = ex;
            }

            if (exGetMyFavorites != null)
            {
                if (ResolveException(exGetMyFavorites) == SUCCESS)
                {
                    favorites = restClient.GetMyFavorites();
                }
                else
                    throw exGetMyFavorites;
            }
            foreach (JalvoNo.FilrBinder item in favorites.BinderList)
            {
                var entry = TreeEntry.Create(this, item);
                list.Add(entry);
            }
            return list;
        }



        /// <summary>
        /// Pages through the user's personal folders and applies the retry-once rule to each page.
        /// The error variable is cleared after a successful retry so the next page starts clean,
        /// while an unresolved error rethrows.
        /// </summary>
        public System.Collections.IEnumerable GetMyFilesFolders()
        {
            ArrayList list = new ArrayList();

            JalvoNo.FilrBinderList binders = null;
            Exception exGetMyFilesFolders = null;

            bool done = false;
            int offset = 0;

            while (!done)
            {
                try
                {
                    binders = restClient.GetMyFilesFolders(offset);
                }
                catch (Exception ex)
                {
                    exGetMyFilesFolders = ex;
                }

                if (exGetMyFilesFolders != null)
                {
                    if (ResolveException(exGetMyFilesFolders) == SUCCESS)
                    {
                        binders = restClient.GetMyFilesFolders(offset);
                        exGetMyFilesFolders = null;
                    }
                    else
                        throw exGetMyFilesFolders;
                }
                // offset grows by this page's Count, and the loop ends once it reaches this page's
                // Total. Example: Total 150 in pages of 100 ends after the second page.
                offset += binders.Count;
                foreach (JalvoNo.FilrBinder bt in binders.BinderList)
                {
                    var entry = TreeEntry.Create(this, bt);
                    list.Add(entry);
                }

                if (offset >= binders.Total)
                    done = true;
            }

            return list;
        }



        /// <summary>
        /// Same paging and per-page retry as GetMyFilesFolders, but for net folders; the entries
        /// are added before the offset is advanced.
        /// </summary>
        public System.Collections.IEnumerable GetMyNetFolders()
        {
            ArrayList list = new ArrayList();


            JalvoNo.FilrBinderList binders = null;

            Exception exGetMyNetFolders = null;

            bool done = false;
            int offset = 0;

            while (!done)
            {
                try
                {
                    binders = restClient.GetMyNetFolders(offset);
                }
                catch (Exception ex)
                {
                    exGetMyNetFolders = ex;
                }

                if (exGetMyNetFolders != null)
                {
                    if (ResolveException(exGetMyNetFolders) == SUCCESS)
                    {
                        binders = restClient.GetMyNetFolders(offset);
                        exGetMyNetFolders = null;
                    }
                    else
                        throw exGetMyNetFolders;
                }

                foreach (JalvoNo.FilrBinder bt in binders.BinderList)
                {
                    var entry = TreeEntry.Create(this, bt);
                    list.Add(entry);
                }

                offset += binders.Count;

                if (offset >= binders.Total)
                    done = true;
            }

            return list;
        }



        /// <summary>
        /// Fetches one user by numeric ID with the retry-once rule and wraps the result in a User.
        /// </summary>
        public IUser GetUser(long iUserId)
        {
            Exception exGetUser = null;
            JalvoNo.FilrUser filrUser = null;
            try
            {
                filrUser = restClient.GetUserDetails(iUserId.ToString());
            }
            catch (Exception ex)
            {
                exGetUser = ex;
            }

            if (exGetUser != null)
            {
                if (ResolveException(exGetUser) == SUCCESS)
                {
                    filrUser = restClient.GetUserDetails(iUserId.ToString());
                }
                else
                    throw exGetUser;
            }

            return new User(this, filrUser);
        }

        public IUser GetUserByName(string username)
        {
            JalvoNo.FilrUser filrUser = null;
            Exception exGetUserByName = null;
            try
            {
                filrUser = restClient.GetCurrentUserDetails();
            }
            catch (Exception ex)
            {
                exGetUserByName = ex;
            }

            if (exGetUserByName != null)
            {
                if (ResolveException(exGetUserByName) == SUCCESS)
                    {
                    filrUser = restClient.GetCurrentUserDetails();
                    }
                else
                    throw exGetUserByName;
            }
            return new User(this, filrUser);
        }


        /// <summary>
        /// Asks the server for users matching the address, then picks the first whose Email equals
        /// it ignoring case, so partial matches in the server's list are filtered out. Returns null
        /// when none matches.
        /// </summary>
        public IUser GetUserByEmail(string email)
        {
            User user = null;

            JalvoNo.FilrUserList users = null;
            Exception exGetUserByEmail = null;
            try
            {
                users = restClient.ListFilteredUsers(email, -1);
            }
            catch (Exception ex)
            {
                exGetUserByEmail = ex;
            }

            if (exGetUserByEmail != null)
            {
                if (ResolveException(exGetUserByEmail) == SUCCESS)
                {
                    users = restClient.ListFilteredUsers(email, -1);
                    }
                else
                    throw exGetUserByEmail;
                }

            if (users != null)
            {
                foreach (JalvoNo.FilrUser filrUser in users.UserList)
                {
                    if (String.Equals(filrUser.Email, email, StringComparison.OrdinalIgnoreCase))
                    {
                        user = new User(this, filrUser);
                        break;
                    }
                }
            }
            return user;
        }

        /// <summary>
        /// Filters on the server by fullname only, then accepts the first user whose Title equals
        /// either fullname or fullname_alternative, ignoring case. Example: filter 'A B' with
        /// alternative 'B, A' matches a Title 'b, a' only if the server returned that user for the
        /// 'A B' filter.
        /// </summary>
        public IUser GetUserByFullName(string fullname, string fullname_alternative)
        {
            User user = null;

            JalvoNo.FilrUserList users = null;
            Exception exGetUserByFullName = null;
            try
            {
                users = restClient.ListFilteredUsers(fullname, -1);
            }
            catch (Exception ex)
            {
                exGetUserByFullName = ex;
            }

            if (exGetUserByFullName != null)
            {
                if (ResolveException(exGetUserByFullName) == SUCCESS)
                {
                    users = restClient.ListFilteredUsers(fullname, -1);
                }
                else
                    throw exGetUserByFullName;
            }

            if (users != null)
            {
                foreach (JalvoNo.FilrUser filrUser in users.UserList)
                {
                    if (String.Equals(filrUser.Title, fullname, StringComparison.OrdinalIgnoreCase) || 
                        String.Equals(filrUser.Title, fullname_alternative, StringComparison.OrdinalIgnoreCase))
                    {
                        user = new User(this, filrUser);
                        break;
                    }
                }
            }
            return user;
        }


        /*
        // Takes title of a definition and outputs its internal name. 
        * Obsolete. Not in FILR */
        public string GetDefinitionIdByName(string name)
        {
            return "";
        }


        /*
         * Obsolete. Not in FILR */
        public void GetEntryAsMime(long entryId, string filePath, bool getAttach)
        {
        }



        /// <summary>
        /// Downloads /files/{fileId} to downloadPath with the third GET_Download flag false.
        /// asError is cleared before the single retry, so a message from the failed attempt does
        /// not outlive a successful one.
        /// </summary>
        public void GetEntryAttachment(long entryId, string fileId, string downloadPath, ref string asError)
        {
            Exception exGetEntryAttachment = null;

            string webAddress = "/files/{0}";
            webAddress = string.Format(webAddress, fileId);
            try
            {
                restClient.GET_Download(webAddress, downloadPath, false, ref asError);
            }
            catch (Exception ex)
            {
                exGetEntryAttachment = ex;
            } 
            if (exGetEntryAttachment != null)
            {
                if (ResolveException(exGetEntryAttachment) == SUCCESS)
                {
                    asError = String.Empty;
                    restClient.GET_Download(webAddress, downloadPath, false, ref asError);
                }
                else
                    throw exGetEntryAttachment;
            }

        }

        /// <summary>
        /// Same pattern for a mail attachment, with the flag set to true. entryId goes into the
        /// path and fileId is sent as attachment_token. Example: (12, 'abc') gives
        /// /files/mail_attachment/12?attachment_token=abc.
        /// </summary>
        public void GetEmailEntryAttachment(long entryId, string fileId, string downloadPath, ref string asError)
        {
            Exception exGetEntryAttachment = null;

            string webAddress = "/files/mail_attachment/{0}?attachment_token={1}";
            webAddress = string.Format(webAddress, entryId, fileId);
            try
            {
                restClient.GET_Download(webAddress, downloadPath, true, ref asError);
            }
            catch (Exception ex)
            {
                exGetEntryAttachment = ex;
            }
            if (exGetEntryAttachment != null)
            {
                if (ResolveException(exGetEntryAttachment) == SUCCESS)
                {
                    asError = String.Empty;
                    restClient.GET_Download(webAddress, downloadPath, true, ref asError);
                }
                else
                    throw exGetEntryAttachment;
            }

        }



        /// <summary>
        /// Fetches an absolute URL directly with WebClient, bypassing restClient, and writes it to
        /// downloadPath. It uses the process-wide proxy and certificate settings.
        /// </summary>
        public void DownloadUrl(string url, string downloadPath)
        {
            string thumbnailName = Path.GetFileName(url);
            using (WebClient wc = new WebClient())
                wc.DownloadFile(url, downloadPath);
        }




        /// <summary>
        /// POSTs the query body to /legacy_query with paging values, retries once under the
        /// ResolveException rule, then converts the JSON into search results. RawCount is taken
        /// before any filtering, so callers can page by the server's raw count even when bFilr
        /// removes entries.
        /// </summary>
        public ISearchResults Search(string query, int offset, int maxresults, bool bFilr)
        {
            Exception exSearch = null;
            ISearchResults rsltsEx = null;
            string webAddress = "/legacy_query?first={0}&count={1}";
            string json_data = null;

            webAddress = string.Format(webAddress, offset, maxresults);
            try
            {
                json_data = restClient.POST(webAddress, query);
            }
            catch (Exception ex)
            {
                exSearch = ex;
            }

            if (exSearch != null)
            {
                if (ResolveException(exSearch) == SUCCESS)
                {
                    json_data = restClient.POST(webAddress, query);
                }
                else
                    throw exSearch;
            }

            JalvoNo.FilrFolderEntryList entries = FilrFolderEntryList.ConvertToFilrFolderEntryList(json_data);
            int totalRawCount = entries.Count;

            // With bFilr set, every entry whose DocType is not exactly 'file' is removed.
            if(entries != null && bFilr && (entries.FolderEntryList != null))
            {
                //Need to remove entries that are not files if this search is for filr from filrtalk
                entries.FolderEntryList.RemoveAll((item) =>
                {
                    return ((item.DocType) != "file");
                });
            }
            
            if (entries != null)
            {
                rsltsEx = new XmlSearchResults(this, entries);
                rsltsEx.RawCount = totalRawCount;            
            }

            return rsltsEx;
        }



        /// <summary>
        /// Keyword search by GET, either in the user's own files or in the net folders, recursive
        /// and with parent binder paths; the keyword is URL-encoded. Retry, filtering and RawCount
        /// work as in Search.
        /// </summary>
        public ISearchResults Search2(string query, int offset, int maxresults, bool bFilr, bool bIsNetFolders)
        {

            Exception exSearch = null;
            ISearchResults rsltsEx = null;
            string webAddress = null;
            if (bIsNetFolders == false)
                webAddress = "/self/my_files/library_entities?first={0}&count={1}&recursive=true&parent_binder_paths=true&keyword={2}";
            else
                webAddress = "/net_folders/library_entities?first={0}&count={1}&recursive=true&parent_binder_paths=true&keyword={2}";

            string json_data = null;

            webAddress = string.Format(webAddress, offset, maxresults, System.Web.HttpUtility.UrlEncode(query));
            try
            {
                json_data = restClient.GET(webAddress);
            }
            catch (Exception ex)
            {
                exSearch = ex;
            }
            if (exSearch != null)
            {
                if (ResolveException(exSearch) == SUCCESS)
                {
                json_data = restClient.GET(webAddress);
                }
                else
                    throw exSearch;
            }


            JalvoNo.FilrFolderEntryList entries = FilrFolderEntryList.ConvertToFilrFolderEntryList(json_data);
            int totalRawCount = entries.Count;

            if(entries != null && bFilr && (entries.FolderEntryList != null))
            {
                //Need to remove entries that are not files if this search is for filr
                entries.FolderEntryList.RemoveAll((item) =>
                {
                    return ((item.DocType) != "file");
                });
            }
            
            if (entries != null)
            {
                rsltsEx = new XmlSearchResults(this, entries);
                rsltsEx.RawCount = totalRawCount;            
            }

            return rsltsEx;
        }



        /// <summary>
        /// Reads the file's metadata and returns its Permalink, or null when the request or the
        /// parsing fails.
        /// </summary>
        public string GetFileEntryUrl(long idFolder, string idFile)
        {
            JalvoNo.FilrChildLibraryFileItem fileEntryChild = null;
            string webAddress = "/files/{0}/metadata";
            webAddress = string.Format(webAddress, idFile);
            try
            {
                string json_data = restClient.GET(webAddress);
                if (json_data != null)
                    fileEntryChild = JalvoNo.FilrChildLibraryFileItem.ConvertToFilrChildLibraryFileItem(json_data);
            }
            catch (Exception)
            {
            }

            if (fileEntryChild != null)
            {
                return fileEntryChild.Permalink;
            }
            return null;
        }


        /// <summary>
        /// Builds a WebDAV UNC path to a file. A file created by someone other than the current
        /// user maps under \shared_with_me by file name alone; the user's own file goes under
        /// \my_files plus its parent folder's path. Returns null when the metadata cannot be read
        /// or has no creator principal.
        /// </summary>
        public string GetWebDavUNCPath(long idFolder, string idFile)
        {
            JalvoNo.FilrFolderEntry fileEntry = null;
            JalvoNo.FilrBinder parentBinder = null;
            string fileName = null;
            string parentPath = null;
            bool isShared = false;

            string webAddress = "/files/{0}/metadata";
            webAddress = string.Format(webAddress, idFile);
            try
            {
                string json_data = restClient.GET(webAddress);
                if (json_data != null)
                {
                    fileEntry = JalvoNo.FilrFolderEntry.ConvertToFilrFolderEntry(json_data);
                }
            }
            catch (Exception)
            {
            }


            // If the Creator ID does not equal the currentUserId, this is a file Shared with ME.
            // Otherwise, get the parent folder's path.
            if (fileEntry != null && fileEntry.Creation != null && fileEntry.Creation.Principal != null)
            {
                // Ownership is decided by comparing the creator's ID with m_lCurrentUserId from
                // Init.
                if(long.Parse(fileEntry.Creation.Principal.ID) != m_lCurrentUserId)
                {
                    isShared = true;
                    fileName = fileEntry.FileName;
                }
                else
                {
                    fileName = fileEntry.FileName;

                    // The parent binder is fetched only for the user's own files. If that fetch
                    // fails, parentPath stays null and the path becomes '\my_files\name', because
                    // concatenating null adds nothing.
                    string parentLink = fileEntry.ParentBinder.HREF;
                    try
                    {
                        string json_data = restClient.GET(parentLink);
                        if (json_data != null)
                            parentBinder = JalvoNo.FilrBinder.ConvertToFilrBinder(json_data);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // Build the UNC path
            if (parentBinder != null)
            {

                // Drops the first three segments of the binder path: the search for '/' starts at
                // index 1, two more slashes are found, and everything from the third slash on is
                // kept. Example: '/x/y/z/My Files Storage' becomes '/My Files Storage', which maps
                // to the root, while '/x/y/z/My Files Storage/Docs' becomes '\My Files
                // Storage\Docs'.
                string binderPath = parentBinder.Path;
                int fwdSlash_Index = binderPath.IndexOf("/", 1);
                        fwdSlash_Index = binderPath.IndexOf("/", fwdSlash_Index + 1);
                        fwdSlash_Index = binderPath.IndexOf("/", fwdSlash_Index + 1);
                        parentPath = binderPath.Substring(fwdSlash_Index);

                        if (parentPath == "/My Files Storage")
                            parentPath = "";
                        else
                            parentPath = parentPath.Replace("/", "\\");
            }

            if (fileName != null)
            {
                // The base already contains host, @SSL, port and \DavWWWRoot; only the
                // share-specific tail is appended below.
                string path = GetWebDavBaseUNCPath();

                    if (isShared)
                    {
                        path += "\\shared_with_me\\" + fileName;
                    }
                    else
                    {
                        path += "\\my_files" + parentPath + "\\" + fileName;
                    }

                return path;
            }
            return null;
        }

        public string GetWebDavBaseUNCPath()
        {
            Uri uri = new Uri(m_Url);
            string port = "";
            string tls = "";

            if (!uri.IsDefaultPort)
                port = "@" + uri.Port.ToString();

            if (uri.Scheme == Uri.UriSchemeHttps)
                tls = "@SSL";

            return "\\\\" + uri.Host + tls + port + "\\DavWWWRoot";
        }


        /// <summary>
        /// Produces the same path as GetWebDavUNCPath but builds the base inline. For shared files
        /// it uses the entry's Title rather than its FileName.
        /// </summary>
        public string GetWebDavBaseUNCPath(long idFolder, string idFile)// Outside Caller doesn't use Folder ID
        {
            JalvoNo.FilrFolderEntry fileEntry = null;
            JalvoNo.FilrBinder parentBinder = null;
            string fileName = null;
            string parentPath = null;
            bool isShared = false;

            string webAddress = "/files/{0}/metadata";
            webAddress = string.Format(webAddress, idFile);

            try
            {
                string json_data = restClient.GET(webAddress);
                if (json_data != null)
                {
                    fileEntry = JalvoNo.FilrFolderEntry.ConvertToFilrFolderEntry(json_data);
                }
            }
            catch (Exception)
            {
            }

            // If the Creator ID does not equal the currentUserId, this is a file Shared with ME.
            // Otherwise, get the parent folder's path.
            if (fileEntry != null)
            {
                if(long.Parse(fileEntry.Creation.Principal.ID) != m_lCurrentUserId)
                {
                    isShared = true;
                    fileName = fileEntry.Title;
            }
            else
            {
                    fileName = fileEntry.FileName;

                string parentLink = fileEntry.ParentBinder.HREF;
                try
                {
                        string json_data = restClient.GET(parentLink);
                        if (json_data != null)
                            parentBinder = JalvoNo.FilrBinder.ConvertToFilrBinder(json_data);
                }
                catch (Exception)
                {
                    }
                }
            }

            // Build the UNC path
            if (parentBinder != null)
            {
                // Same three-segment trim as in GetWebDavUNCPath, with each slash index kept in
                // its own variable.
                string binderPath = parentBinder.Path;
                int firstFwdSlash_Index = binderPath.IndexOf("/", 1);
                int secondFwdSlash_Index = binderPath.IndexOf("/", firstFwdSlash_Index + 1);
                int thirdFwdSlash_Index = binderPath.IndexOf("/", secondFwdSlash_Index + 1);
                        parentPath = binderPath.Substring(thirdFwdSlash_Index);

                        if (parentPath == "/My Files Storage")
                            parentPath = "";
                        else
                            parentPath = parentPath.Replace("/", "\\");
            }

            if (fileName != null)
            {
                Uri uri = new Uri(m_Url);
                string port = "";
                string SSL = "";
                string path = "";

                if (!uri.IsDefaultPort)
                    port = "@" + uri.Port.ToString();

                if (uri.Scheme == Uri.UriSchemeHttps)
                    SSL = "@SSL";

                if (isShared)
                {
                    path = "\\\\" + uri.Host + SSL + port + "\\DavWWWRoot\\shared_with_me\\" + fileName;
                }
                else
                {
                    path = "\\\\" + uri.Host + SSL + port + "\\DavWWWRoot\\my_files" + parentPath + "\\" + fileName;
                }

                return path;
            }
            return null;
        }




        /// <summary>
        /// Returns the metadata length parsed as ulong, or 0 when the lookup fails or no length is
        /// present. The parse sits outside the try, so a non-numeric length throws to the caller.
        /// </summary>
        public ulong GetFileEntrySize(long idFolder, string idFile)
        {
            JalvoNo.FilrChildLibraryFileItem fileEntryFile = null;
            string webAddress = "/files/{0}/metadata";
            webAddress = string.Format(webAddress, idFile);
            try
            {
                string json_data = restClient.GET(webAddress);
                if (json_data != null)
                    fileEntryFile = JalvoNo.FilrChildLibraryFileItem.ConvertToFilrChildLibraryFileItem(json_data);
            }
            catch (Exception)
            {
            }
            if (fileEntryFile != null && fileEntryFile.length != null)
            {
                return ulong.Parse(fileEntryFile.length);
            }

            return 0;

        }


        /// <summary>
        /// Shares a file with a user by ID as EDITOR or VIEWER. A positive daysToExpire is sent as
        /// given. Otherwise the share gets 30 days only when the zone config forbids never-expiring
        /// shares, and no expiry at all when it allows them or cannot be read. Example: 0 days with
        /// AllowShareToNeverExpire false sends 30.
        /// </summary>
        public bool ShareFileInternal(long id, long userid, bool canedit, int daysToExpire)
        {
            bool bIsOk = false;

            JalvoNo.FilrShare share = new JalvoNo.FilrShare();
            JalvoNo.FilrShareAccess access = new JalvoNo.FilrShareAccess();
            JalvoNo.Recipient recp = new JalvoNo.Recipient();

            JalvoNo.FilrZoneConfig zoneConfig = null;
            try
            {
                zoneConfig = restClient.GetZoneConfig();
                if (zoneConfig != null)
                {
                    if (daysToExpire > 0)
                    {
                        share.DaysToExpire = daysToExpire;
                    }
                    else
                    {
                        if (zoneConfig.AllowShareToNeverExpire == false)
                        {
                            share.DaysToExpire = 30;
                        }
                    }
                }
            }
            catch (Exception)
            { 
            }
            share.Recipient = recp;
            share.Access = access;


            // Can Edit or Can View only
            if (canedit)
                access.Role = "EDITOR";
            else
                access.Role = "VIEWER";

            // Internal User
            recp.ID = userid.ToString();
            recp.Type = "user";

            try
            {
                // Set before the call so that only an exception from AddShareToFile turns the
                // result false.
                bIsOk = true;
                restClient.AddShareToFile(id.ToString(), share);
            }
            catch (Exception)
                {
                bIsOk = false;
            }
            return bIsOk;
        }

        /// <summary>
        /// Same expiry and role rules as ShareFileInternal, but the recipient is an email address
        /// of type external_user and the share goes through AddShareToFileNotify.
        /// </summary>
        public bool ShareFileExternal(long id, string email, bool canedit, int daysToExpire)
        {
            bool bIsOk = false;

            JalvoNo.FilrShare share = new JalvoNo.FilrShare();
            JalvoNo.FilrShareAccess access = new JalvoNo.FilrShareAccess();
            JalvoNo.Recipient recp = new JalvoNo.Recipient();


            JalvoNo.FilrZoneConfig zoneConfig = null;
            try
            {
                zoneConfig = restClient.GetZoneConfig();
                if (zoneConfig != null)
                {
                    if (daysToExpire > 0)
                    {
                        share.DaysToExpire = daysToExpire;
                    }
                    else
                    {
                        if (zoneConfig.AllowShareToNeverExpire == false)
                        {
                            share.DaysToExpire = 30;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            share.Recipient = recp;
            share.Access = access;


            // Can Edit or Can View only
            if (canedit)
                access.Role = "EDITOR";
            else
                access.Role = "VIEWER";

            // External User
            recp.Email = email;
            recp.Type = "external_user";

            try
            {
                bIsOk = true;
                restClient.AddShareToFileNotify(id.ToString(), share);
            }
            catch (Exception)
            {
                bIsOk = false;
            }
            return bIsOk;
        }

        /// <summary>
        /// Creates a public_link share with no role set, using the same expiry rule as the share
        /// methods above. Returns the HREF of the first permalink in the server's reply, or null
        /// when the call throws or the reply has no permalink.
        /// </summary>
        public string GetPublicLink(long id, int daysToExpire)
        {
            string    publicLink =null;

            JalvoNo.FilrShare shareObj = new JalvoNo.FilrShare();
            JalvoNo.Recipient recpObj = new JalvoNo.Recipient();

            JalvoNo.FilrZoneConfig zoneConfig = null;
            try
            {
                zoneConfig = restClient.GetZoneConfig();
                if (zoneConfig != null)
                {
                    if (daysToExpire > 0)
                    {
                        shareObj.DaysToExpire = daysToExpire;
                    }
                    else
                    {
                        if (zoneConfig.AllowShareToNeverExpire == false)
                        {
                            shareObj.DaysToExpire = 30;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            shareObj.Recipient = recpObj;


            // Public Link
            recpObj.Type = "public_link";
            try
            {
                // The server's reply replaces the request object, so PermaLinks below come from
                // the created share.
                shareObj = restClient.AddShareToFile(id.ToString(), shareObj);
            }
            catch (Exception)
            {
                shareObj = null;
            }

            if (shareObj != null && shareObj.PermaLinks != null)
            {
                if(shareObj.PermaLinks[0] != null)
                    publicLink = shareObj.PermaLinks[0].HREF;
            }

            return publicLink;
        }


        /// <summary>
        /// Looks the ID up first as a folder entry and, if that yields nothing, as a reply, asking
        /// for the description as HTML or plain text. Returns the description text, or null when
        /// both lookups fail; failures in either are swallowed.
        /// </summary>
        public string GetDescription(long id, bool bIsHTML)
        {
            JalvoNo.FilrFolderEntry folderEntry = null;

            //call folders API
            string webAddress = "/folder_entries/{0}/?description_format={1}";
            webAddress = string.Format(webAddress, id, bIsHTML ? "html" : "text");
            try
            {
                string json_data = restClient.GET(webAddress);
                if (json_data != null && json_data != "")
                    folderEntry = JalvoNo.FilrFolderEntry.ConvertToFilrFolderEntry(json_data);
            }
            catch (Exception)
            {
            }
            if (folderEntry == null)
            {
                //try replies API
                webAddress = "/replies/{0}/?description_format={1}";
                webAddress = string.Format(webAddress, id, bIsHTML ? "html" : "text");
                try
                {
                    string json_data = restClient.GET(webAddress);
                    if (json_data != null && json_data != "")
                        folderEntry = JalvoNo.FilrFolderEntry.ConvertToFilrFolderEntry(json_data);
                }
                catch (Exception)
                {
                }
            }

            if (folderEntry != null)
            {
                return folderEntry.description.Text;
            }
            return null;
        }

        /// <summary>
        /// Wraps the parsed entry together with restClient so the wrapper can make its own calls.
        /// Returns null on any failure.
        /// </summary>
        public IGWFilrFolderEntry GetFolderEntry(long id)
        {
            GWFilrFolderEntry fileEntry = null;
            string webAddress = "/folder_entries/{0}";
            webAddress = string.Format(webAddress, id);
            try
            {
                string json_data = restClient.GET(webAddress);
                if (json_data != null)
                    fileEntry = new GWFilrFolderEntry(JalvoNo.FilrFolderEntry.ConvertToFilrFolderEntry(json_data), restClient);
            }

            catch (Exception)
            {
            }

            return fileEntry;
        }


        /// <summary>
        /// Returns null rather than an empty list when the attachments cannot be read; an entry
        /// with no attachments gives an empty list.
        /// </summary>
        public IEnumerable GetAttachments(long id)
        {
            JalvoNo.FilrChildLibraryFiles files = null;

            ArrayList list = null;
            string webAddress = "/folder_entries/{0}/attachments";
            webAddress = string.Format(webAddress, id);
            try
            {
                string json_data = restClient.GET(webAddress);
                if (json_data != null)
                    files = JalvoNo.FilrChildLibraryFiles.ConvertToFilrChildLibraryFiles(json_data);
            }
            catch (Exception)
            {
            }
            if (files != null)
            {
                list = new ArrayList();
                foreach (JalvoNo.FilrChildLibraryFileItem item in files.Items)
                {
                    list.Add(new TreeFileEntry(this, item));
                }
            }

            return list;
        }



        /// <summary>
        /// Returns name unchanged when no file in folder id has exactly that name; otherwise it
        /// appends _1, _2 and so on before the extension until a name is free. Example: with
        /// 'report.pdf' and 'report_1.pdf' present, 'report.pdf' becomes 'report_2.pdf'. Any error
        /// returns the original name.
        /// </summary>
        protected string GetUniqueName(long id, string name)
        {
            try
            {
                FilrChildLibraryFiles children = restClient.GetFolderFilesEntries(id.ToString(), 0);
                FilrChildLibraryFiles page = children;
                // Each later page is appended to the first page's Items, so the condition sees the
                // growing item count against Total; an empty page stops the loop.
                while (page != null && page.Count > 0 && children.Items.Count < children.Total)
                {
                    page = restClient.GetFolderFilesEntries(id.ToString(), children.Items.Count);
                    children.Items.AddRange(page.Items);
                }
                if (children != null)
                {
                    string strippedName = "", ext = "";
                    bool needsUnique = false;
                    int uniqueValue = 0;
                    // Matching uses ==, so names that differ only in case count as different
                    // files.
                    FilrChildLibraryFileItem fListing = children.Items.Find((x) => { return x.FileName == name; });

                    if (fListing != null)
                    {
                        strippedName = System.IO.Path.GetFileNameWithoutExtension(name);
                        ext = System.IO.Path.GetExtension(name);
                        needsUnique = true;
                    }

                    while (fListing != null)
                    {
                        uniqueValue++;
                        string newName = strippedName + "_" + uniqueValue + ext;
                        fListing = children.Items.Find((x) => { return x.FileName == newName; });
                        if(fListing == null)
                        {
                            name = newName;
                        }
                    }

                    //if uniquevalue has gone up then rename the name with passed in token
                    if(uniqueValue > 0)
                    {
                        return name;
                    }
                }
            }
            catch (Exception)
            {
            }
            return name;
        }


        /// <summary>
        /// Starts an upload and returns a progress wrapper at once. The name defaults to the file
        /// name of path and is then made unique in the target folder, which costs a listing round
        /// trip. The file goes to My Files when id is -3 and to the folder otherwise, with the name
        /// URL-encoded into the query.
        /// </summary>
        public IFileProgress UploadFileAsync(long id, string path, string name)
        {
            if (name == null || name.Length < 1)
            {
                name = Path.GetFileName(path);
            }
            
            name = GetUniqueName(id, name);

            string webAddress;
            if (id == -3)   // My Files
            {

                webAddress = "/self/my_files/library_files?file_name={0}";
                webAddress = String.Format(webAddress, System.Web.HttpUtility.UrlEncode(name));
            }
            else
            {
                webAddress = "/folders/{0}/library_files?file_name={1}";
                webAddress = String.Format(webAddress, id, System.Web.HttpUtility.UrlEncode(name));
            }
            return new FileProgress(restClient.POST_async(webAddress, path, name));
        }



        /// <summary>
        /// Uploads a local file as a mail attachment; there is no uniqueness check here. The name
        /// and subject are URL-encoded into the query.
        /// </summary>
        public IFileProgress UploadAttachmentAsync(string path, string name, string subject, int daysToExpire, int downloadLimit)
        {
            if (name == null || name.Length < 1)
            {
                name = Path.GetFileName(path);
            }

            string webAddress = "/mail_attachments/attach?file_name={0}&subject={1}";
            webAddress = String.Format(webAddress, System.Web.HttpUtility.UrlEncode(name), System.Web.HttpUtility.UrlEncode(subject));
            // Expiry days and download limit are added only when positive, so zero or negative
            // values are left out of the request.
            if (daysToExpire > 0)
                webAddress += "&days_to_expire=" + daysToExpire.ToString();
            if (downloadLimit > 0)
                webAddress += "&download_limit=" + downloadLimit.ToString();
            return new FileProgress(restClient.POST_async(webAddress, path, name));
        }

        /// <summary>
        /// Attaches a file already on the server, named by sourceId, to a mail. Unlike the upload
        /// methods, this POST runs synchronously inside the initializer, so the returned progress
        /// is already marked done, with the server reply in result and zero bytes counted.
        /// </summary>
        public IFileProgress MailOneFilrFile(string sourceId, string name, string subject, int daysToExpire, int downloadLimit)
        {
            string webAddress = "/mail_attachments/attach_remote?source_id={0}&file_name={1}&subject={2}";
            webAddress = String.Format(webAddress, sourceId, System.Web.HttpUtility.UrlEncode(name), System.Web.HttpUtility.UrlEncode(subject));
            if(daysToExpire > 0)
                webAddress += "&days_to_expire=" + daysToExpire.ToString();
            if(downloadLimit > 0)
                webAddress += "&download_limit=" + downloadLimit.ToString();
            return new FileProgress(new FileProgressData()
            {
                currentBytes = 0,
                url = webAddress,
                file = name,
                fileName = name,
                _this = restClient,
                result = restClient.POST(webAddress, String.Empty, FilrStrings.ApplicationUrlEncodedString),
                done = true
            });
        }



        /// <summary>
        /// PUTs a changed subject, limits and recipient list for an existing mail attachment.
        /// Non-positive limits and an empty recipient string are left out of the query.
        /// </summary>
        public void UpdateRecipients(long id, string subject, int daysToExpire, int downloadLimit, string recipients)
        {
            string webAddress = "/mail_attachments/update_recipients?id={0}&Subject={1}";
            webAddress = String.Format(webAddress, id, System.Web.HttpUtility.UrlEncode(subject));

            if (daysToExpire > 0)
                webAddress += "&days_to_expire=" + daysToExpire.ToString();
            if (downloadLimit > 0)
                webAddress += "&download_limit=" + downloadLimit.ToString();
            if (!String.IsNullOrEmpty(recipients))
                webAddress += "&recipients=" + System.Web.HttpUtility.UrlEncode(recipients);
            restClient.PUT(webAddress, "");
        }



        /// <summary>
        /// Returns true only if the binder's child-library-files link lists a file named exactly
        /// displayName. Only the listing that GetChildLibraryFiles returns for that link is
        /// searched, and any failure along the way gives false.
        /// </summary>
        public bool CheckFileExists(long udwTeamingId, string displayName)
        {
            bool result = false;

            //This is a workspace
            FilrBinder bind = null;
            try
            {
                bind = restClient.GetBinderDetails(udwTeamingId.ToString());
            }
            catch (Exception)
            {
            }
            if (bind != null)
            {
                try
                {
                    //This code os dependent on fact that linktype info is correct in Folder/Workspace getDetails API
                    //Maybe a better hack to to check children of myFilesStorage for file names instead
                    Link childLink = (bind.Links as List<Link>).Find((x) => { return ((x as Link).Tag == FilrStrings.ChildLibraryFilesString); });
                    FilrChildLibraryFiles children = restClient.GetChildLibraryFiles(childLink.HREF);
                    if (childLink != null && children.Items.Find((x) => { return x.FileName == displayName; }) != null)
                        result = true;
                }
                catch (Exception)
                {
                }

            }

            return result;
        }

        /// <summary>
        /// Finds displayName among the binder's child library files, POSTs the bytes of newPathName
        /// over it with force_overwrite=true, and builds an AttachedFile from the returned entry.
        /// Returns null when the binder, link, file or reply is missing, or when any step throws.
        /// </summary>
        public IAttachedFile ReplaceOneFile(long udwTeamingId, string displayName, string newPathName)
        {
            //This is a workspace
            FilrBinder bind = null;
            AttachedFile or =null;
            try
            {
                bind = restClient.GetBinderDetails(udwTeamingId.ToString());
            }
            catch (Exception)
            {
            }
            if (bind != null)
            {
                try
                {
                    //This code os dependent on fact that linktype info is correct in Folder/Workspace getDetails API
                    Link childLink = (bind.Links as List<Link>).Find((x) => { return ((x as Link).Tag == FilrStrings.ChildLibraryFilesString); });
                    if (childLink != null)
                    {
                        FilrChildLibraryFiles children = restClient.GetChildLibraryFiles(childLink.HREF);
                        if (children != null)
                        {
                            FilrChildLibraryFileItem replaceItem = children.Items.Find((x) => { return x.FileName == displayName; });
                            if (replaceItem != null)
                            {
                                string webAddress = "/files/";
                                webAddress += replaceItem.id;
                                webAddress += "?force_overwrite=true";
                                // The whole replacement file is read into memory before the POST.
                                byte[] fileData = System.IO.File.ReadAllBytes(newPathName);
                                if (fileData != null)
                                {
                                    string json_data = restClient.POST(webAddress, fileData);


                if (json_data != null && json_data != string.Empty)
                                    {
                                        JalvoNo.FilrFolderEntry file = JalvoNo.FilrFolderEntry.ConvertToFilrFolderEntry(json_data);
                        if (file != null)
                        {
                                            or = new AttachedFile();
                                            or._FileId = file.ID;
                                            or._FileName = file.FileName;
                                            // Both timestamps take displayName as their second
                                            // argument, not the name in the server's reply.
                                            or._Modified = new Timestamp(file.Modification.Date, displayName, "");
                                            or._Created = new Timestamp(file.Creation.Date, displayName, "");
                                            or._Id = long.Parse(file.OwningEntity.Id);
                        }
                    }
                }
            }
                        }
                    }
                }
                catch (Exception)
                {
            }
            }

            return or;
        }



        /// <summary>
        /// Resolves a folder title to an ID. '/mail_attachments' maps to -5 with no server call.
        /// Otherwise the first page of My Files folders and then the first page of net folders are
        /// searched by title, ignoring case; if neither has it, a folder of that name is created at
        /// the My Files root. Returns -1 when any step throws before an ID is found.
        /// </summary>
        public long GetFolderIdOrCreate(string name)
        {
            long folderId = -1;
            if (name == "/mail_attachments")
            {
                folderId = -5;
            }
            else
            { 
                try
                {
                    //This code found id for My Files Folder
                    JalvoNo.FilrBinderList binders = restClient.GetMyFilesFolders(0);
                    if (binders != null)
                    {
                        foreach (FilrBinder bt in binders.BinderList)
                        {
                            if (String.Equals(bt.Title, name, StringComparison.OrdinalIgnoreCase))
                            {
                                folderId = long.Parse(bt.ID);
                                break;
                            }
                        }
                    }

                    //If not in My Files, then search in Net Folders
                    if (folderId == -1)
                    {
                        binders = restClient.GetMyNetFolders(0);
                        if (binders != null)
                        {
                            foreach (FilrBinder bt in binders.BinderList)
                            {
                                if (String.Equals(bt.Title, name, StringComparison.OrdinalIgnoreCase))
                                {
                                    folderId = long.Parse(bt.ID);
                                    break;
                                }
                            }
                        }
                        
                    }

                    if (folderId == -1)
                    {
                        //folders List API is buggy. We get title as empty in children of workspace. So let us create a folder instead.
                        //Try to create a library folder now at root of My Files Storage
                        string rest_folder_source = "{{\"title\": \"{0}\"}}";
                        // The doubled braces in the format string produce literal braces, and
                        // JavaScriptStringEncode escapes quotes and backslashes. Example: a"b
                        // becomes {"title": "a\"b"}.
                        rest_folder_source = string.Format(rest_folder_source, HttpUtility.JavaScriptStringEncode(name));
                        folderId = long.Parse(JalvoNo.FilrFolder.ConvertToFilrFolder(restClient.POST("/self/my_files/library_folders", rest_folder_source)).ID);
                    }
                }
                catch (Exception)
                {
                }
            }
            return folderId;

        }

        /// <summary>
        /// Creates a subfolder through the URL in the parent's child-library-folder link, sending
        /// the title as JSON. Returns the new ID, or 0 when the parent has no such link or the
        /// reply has no ID. Exceptions from restClient propagate to the caller.
        /// </summary>
        public long CreateFolder(long id, string name)
        {
            JalvoNo.FilrBinder top = restClient.GetBinderDetails(id.ToString());
            long folderId = 0;

            if (top != null && top.Links != null)
            {
                JalvoNo.Link folder_url = (top.Links as List<Link>).Find((x) => { return ((x as Link).Tag == FilrStrings.ChildLibraryFolderString); });
                if (folder_url != null && folder_url.HREF != null)
                {
                    string rest_folder_source = "{{\"title\": \"{0}\"}}";
                    rest_folder_source = string.Format(rest_folder_source, HttpUtility.JavaScriptStringEncode(name));
                    string folder = restClient.POST(folder_url.HREF, rest_folder_source);
                    if (folder != null)
                    {
                        FilrFolder udwFolder = FilrFolder.ConvertToFilrFolder(folder);
                        if (udwFolder != null && udwFolder.ID != null)
                        {
                            folderId = long.Parse(udwFolder.ID);
                        }
                    }
                }
            }

            return folderId;
        }

        /// <summary>
        /// Returns the raw thumbnail bytes from /files/{fileid}/thumbnail, or null on any failure.
        /// </summary>
        public byte[] GetThumbnail(long id, string fileid)
        {
            string getThumbnailUrl = "/files/{0}/thumbnail";
            getThumbnailUrl = string.Format(getThumbnailUrl, fileid);
            byte[] data = null;
            try
            {
                data = restClient.GET_Download(getThumbnailUrl);
            }
            catch (Exception)
            {
            }
            return data;
        }


        /// <summary>
        /// Pages through a folder's files in the same way as GetMyFilesEntries, except that
        /// exceptions propagate to the caller instead of ending the loop.
        /// </summary>
        public System.Collections.IEnumerable GetFolderEntries(long id)
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();

            bool done = false;
            int offset = 0;

            while (!done)
            {
                FilrChildLibraryFiles children = restClient.GetFolderFilesEntries(id.ToString(), offset);
                if (children != null)
                {
                    foreach (FilrChildLibraryFileItem item in children.Items)
                    {
                        list.Add(new TreeFileEntry(this, item));
                    }

                    offset += children.Count;
                    if (offset >= children.Total)
                        done = true;
                }
                else
                    done = true;
            }
            return list;
        }
        
        /// <summary>
        /// Reads the zone setting once and caches it in m_nSharesCanNeverExpire. A failed read
        /// returns false and leaves the cache at -1, so the next call asks the server again. The
        /// share methods query the zone config themselves and do not use this cache.
        /// </summary>
        public bool GetFilesCanNeverExpire()
        {
            bool bCanNeverExpire = false;

            if (m_nSharesCanNeverExpire != -1)
            {
                bCanNeverExpire = (m_nSharesCanNeverExpire == 1);
            }
            else
            {
                FilrZoneConfig zoneConfig = null;
                try
                {
                    zoneConfig = restClient.GetZoneConfig();
                    if (zoneConfig != null)
                    {
                        bCanNeverExpire = zoneConfig.AllowShareToNeverExpire;
                        m_nSharesCanNeverExpire = bCanNeverExpire ? 1 : 0;
                    }
                }
                catch (Exception)
                {
                }
            }

            return bCanNeverExpire;
        }
    }
}
