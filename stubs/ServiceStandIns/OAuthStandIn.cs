// STAND-IN: the part of a sign-in service (OAuth 2 authorization code with PKCE) that the meeting
// classes use; each meeting service stand-in has one. Authorize approves at once; codes and
// tokens are fresh random values kept in memory.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace ServiceStandIns
{
    public class OAuthStandIn
    {
        private class Grant
        {
            public string User, RedirectUri, Challenge;
        }

        private readonly Dictionary<string, Grant> m_codes = new Dictionary<string, Grant>();
        private readonly Dictionary<string, string> m_access = new Dictionary<string, string>();
        private readonly Dictionary<string, string> m_refresh = new Dictionary<string, string>();

        private static string Fresh()
        {
            byte[] bytes = new byte[24];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        // approves the sign-in of user at once (null refuses it) and redirects with a code
        public void Authorize(Exchange ex, string user)
        {
            string redirect = ex.Query("redirect_uri");
            if (string.IsNullOrEmpty(redirect) || string.IsNullOrEmpty(ex.Query("client_id")))
            {
                ex.Status(400, "redirect_uri and client_id are required");
                return;
            }
            string state = ex.Query("state");
            string query = state != null ? "state=" + HttpUtility.UrlEncode(state) + "&" : "";
            if (user == null)
            {
                ex.Redirect(redirect + (redirect.Contains("?") ? "&" : "?") + query + "error=access_denied");
                return;
            }
            string code = Fresh();
            m_codes[code] = new Grant { User = user, RedirectUri = redirect, Challenge = ex.Query("code_challenge") };
            ex.Redirect(redirect + (redirect.Contains("?") ? "&" : "?") + query + "code=" + code);
        }

        // the token endpoint: authorization_code (checked with redirect_uri and PKCE verifier) and refresh_token
        public void Token(Exchange ex)
        {
            // Client credentials are never checked here, whereas a real token endpoint
            // authenticates the client, for Zoom with a Basic Authorization header; any caller
            // holding a valid code or refresh token gets tokens.
            var form = HttpUtility.ParseQueryString(ex.BodyText());
            string user = null;
            if (form["grant_type"] == "authorization_code" && form["code"] != null && m_codes.ContainsKey(form["code"]))
            {
                Grant grant = m_codes[form["code"]];
                m_codes.Remove(form["code"]);
                // Only the S256 method is matched, because code_challenge_method is ignored; a
                // challenge sent with the plain method that RFC 7636 also allows never matches
                // here.
                if (grant.RedirectUri == form["redirect_uri"] && (grant.Challenge == null || grant.Challenge == Challenge(form["code_verifier"])))
                    user = grant.User;
            }
            else if (form["grant_type"] == "refresh_token" && form["refresh_token"] != null && m_refresh.ContainsKey(form["refresh_token"]))
            {
                user = m_refresh[form["refresh_token"]];
                m_refresh.Remove(form["refresh_token"]);
            }
            if (user == null)
            {
                ex.Send(400, "application/json", Encoding.UTF8.GetBytes("{\"error\":\"invalid_grant\"}"));
                return;
            }
            string access = Fresh(), refresh = Fresh();
            m_access[access] = user;
            m_refresh[refresh] = user;
            // The reply has no expires_in, and these tokens never expire here, unlike real Zoom
            // access tokens, which last an hour.
            ex.Json(new JalvoNo.WebExAccessToken { AccessToken = access, RefreshToken = refresh, TokenType = "bearer" });
        }

        private static string Challenge(string verifier)
        {
            if (verifier == null)
                return "";
            using (SHA256 sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.ASCII.GetBytes(verifier))).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        // the user of the request's bearer token, or null
        public string Bearer(Exchange ex)
        {
            string auth = ex.Request.Headers["Authorization"];
            string user;
            return auth != null && auth.StartsWith("Bearer ") && m_access.TryGetValue(auth.Substring(7), out user) ? user : null;
        }
    }
}
