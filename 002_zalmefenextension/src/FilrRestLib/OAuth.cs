/*
 * Signs the client in to the meeting services with the OAuth 2 authorization-code flow and PKCE,
 * and keeps the tokens in the shared Token and RefreshToken. CodeForm sends whatever code_Verifier
 * holds, so the verifier from GetCodeVerifierAndChallenge must end up in that field before a code
 * is exchanged. DoFilrBrowser must also run first, because it records the redirect_uri that the
 * exchange sends back. DoToken and DoRefresh both post through RequestToken.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using JalvoNo;

namespace FilrRestLib
{
    //**************************************************************************
    // WebServiceClient: sign-in to the meeting services (OAuth 2 with PKCE)
    //**************************************************************************
    public partial class WebServiceClient
    {
        /// <summary>
        /// Must hold the verifier whose challenge went into the sign-in request, or the token
        /// endpoint can refuse the code.
        /// </summary>
        public string code_Verifier;
        public string code_ChallengeUrlSafeEncode;
        private string m_redirectUri;

        // the OAuth client of the GroupWise plug-in at Zoom
        public string ZoomClientId { get; set; } = "gwfilr-zoom";

        private static string Base64Url(byte[] data)
        {
            // Base64url without padding: 32 bytes make 44 base64 characters ending in one '=', so
            // 43 remain, with + and / swapped for - and _.
            return Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        // PKCE: a random verifier and its base64url SHA-256 challenge
        public void GetCodeVerifierAndChallenge(ref string verifier, ref string challengeUrlSafe)
        {
            byte[] random = new byte[32];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(random);
            verifier = Base64Url(random);
            using (SHA256 sha = SHA256.Create())
                challengeUrlSafe = Base64Url(sha.ComputeHash(Encoding.ASCII.GetBytes(verifier)));
        }

        // Requests the sign-in page and follows its redirects until the address starts with the
        // request's redirect_uri; returns that address, or "" when the sign-in does not get there.
        public void DoFilrBrowser(string url, out string redirect, int mode)
        {
            redirect = "";
            // With no redirect_uri in the query this stays empty and the loop never runs; an
            // address that is not absolute throws here, outside the try.
            m_redirectUri = HttpUtility.ParseQueryString(new Uri(url).Query)["redirect_uri"] ?? "";
            // A WebException, which GetResponse throws for 4xx and 5xx answers, ends the walk
            // quietly with redirect empty.
            try
            {
                for (int hops = 0; hops < 10 && m_redirectUri != ""; hops++)
                {
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                    // Redirects are walked by hand so that each Location can be tested against
                    // redirect_uri before it is requested; at most 10 hops are made.
                    req.AllowAutoRedirect = false;
                    using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                    {
                        string location = resp.Headers["Location"];
                        // Anything but a 3xx with a Location, such as a 200 sign-in page, ends the
                        // walk with redirect empty.
                        if ((int)resp.StatusCode < 300 || (int)resp.StatusCode > 399 || location == null)
                            return;
                        url = new Uri(new Uri(url), location).ToString();
                        // This is a plain prefix test on the header as sent, so the returned value
                        // is the raw Location with the code in its query.
                        if (location.StartsWith(m_redirectUri))
                        {
                            redirect = location;
                            return;
                        }
                    }
                }
            }
            catch (WebException)
            {
            }
        }

        // posts a form to a sign-in service's token endpoint; sets Token and RefreshToken
        private void RequestToken(string tokenUrl, string form, string clientId, string clientSecret)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(tokenUrl);
            req.Method = "POST";
            req.AllowAutoRedirect = false;
            req.ContentType = FilrStrings.ApplicationUrlEncodedString;
            req.Accept = "application/json";
            // Only when a secret is given do the client credentials also go in a Basic header;
            // client_id is added to the form either way.
            if (clientSecret != null)
                req.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(clientId + ":" + clientSecret));
            byte[] body = Encoding.ASCII.GetBytes(form + "&client_id=" + HttpUtility.UrlEncode(clientId));
            WebExAccessToken token = Read<WebExAccessToken>(Encoding.UTF8.GetString(ReadAll(Send(req, body))));
            Token = token.AccessToken ?? "";
            // A reply with no new refresh token keeps the old one for the next renewal.
            RefreshToken = token.RefreshToken ?? RefreshToken;
        }

        private string CodeForm(string code)
        {
            // A null code_Verifier or m_redirectUri is sent as an empty value, not left out.
            return "grant_type=authorization_code&code=" + HttpUtility.UrlEncode(code) + "&redirect_uri=" + HttpUtility.UrlEncode(m_redirectUri ?? "")
                + "&code_verifier=" + HttpUtility.UrlEncode(code_Verifier ?? "");
        }

        private string RefreshForm()
        {
            return "grant_type=refresh_token&refresh_token=" + HttpUtility.UrlEncode(RefreshToken ?? "");
        }

        private static bool IsProxyFailure(WebException wex)
        {
            HttpWebResponse resp = wex.Response as HttpWebResponse;
            return resp != null && resp.StatusCode == HttpStatusCode.ProxyAuthenticationRequired;
        }

        // exchanges the code for tokens: the access token, or "" when refused
        private string DoToken(string tokenUrl, string code, string clientId, string clientSecret, ref bool proxyFail)
        {
            // proxyFail is written only when a WebException is caught; on success it keeps the
            // caller's value, and other exceptions propagate.
            try
            {
                RequestToken(tokenUrl, CodeForm(code), clientId, clientSecret);
            }
            catch (WebException wex)
            {
                using (wex.Response)
                    proxyFail = IsProxyFailure(wex);
                Token = "";
            }
            return Token;
        }

        // renews the tokens; true means a proxy failure; Token stays "" when the renewal fails
        private bool DoRefresh(string tokenUrl, string clientId, string clientSecret)
        {
            try
            {
                RequestToken(tokenUrl, RefreshForm(), clientId, clientSecret);
            }
            catch (Exception ex)
            {
                // Every exception is caught here, unlike in DoToken, so an unreadable reply also
                // just empties Token; a non-web failure has a null response, which the using
                // allows.
                Token = "";
                WebException wex = ex as WebException;
                using (wex?.Response)
                    return wex != null && IsProxyFailure(wex);
            }
            // Success and non-proxy failures both give false; callers tell them apart by Token.
            return false;
        }

        private static string ZoomTokenUrl
        {
            get { return GroupWiseFilr.Properties.Settings.Default.ZoomSignInUrl + "/oauth/token"; }
        }

        public string DoZoomToken(string code, ref bool proxyFail)
        {
            // No secret is passed, so no Basic header is sent and the client id goes only in the
            // form.
            return DoToken(ZoomTokenUrl, code, ZoomClientId, null, ref proxyFail);
        }

        public bool RefreshZoomToken(bool firstTime)
        {
            return DoRefresh(ZoomTokenUrl, ZoomClientId, null);
        }
    }
}
