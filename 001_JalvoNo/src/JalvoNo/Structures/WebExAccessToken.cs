using System;
using System.Runtime.Serialization;

namespace JalvoNo
{
    //
    // WebEx Meeting API
    //
    // STRUCTURES
    //

    /// <summary>
    ///  WebEx  Access token structures and support classes
    /// </summary>
    [Serializable]
    [DataContract]
    public class WebExAccessToken
    {
        public WebExAccessToken() { }

        /// <summary>
        /// JWT used to access the Webex APIs.
        /// </summary>
        [DataMember(Name = "access_token")]
        public string AccessToken { get; set; }

        /// <summary>
        /// The type of access token request.
        /// </summary>
        [DataMember(Name = "token_type")]
        public string TokenType { get; set; }

        /// <summary>
        /// A new access code can be obtained using this refresh token.
        /// </summary>
        [DataMember(Name = "refresh_token")]
        public string RefreshToken { get; set; }

        /// <summary>
        /// The expiry time for the access_token in seconds.
        /// </summary>
        [DataMember(Name = "expires_in")]
        public int ExpiresIn { get; set; }

        /// <summary>
        /// The expiry time for the refresh_token in seconds.
        /// </summary>
        [DataMember(Name = "refresh_token_expires_in")]
        public int RefreshTokenExpiresIn { get; set; }

        /// <summary>
        /// The set of scopes.
        /// </summary>
        [DataMember(Name = "scope")]
        public string Scope { get; set; }
    }
}
