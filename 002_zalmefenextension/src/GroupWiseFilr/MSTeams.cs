/*
 * Signs a user in to an online-meeting service over OAuth and then schedules, reads, edits and
 * deletes meetings through one shared REST client. Init must run first because it creates that
 * client, and SetMSTeamsOAUTHParameters and Login then give it a tenancy, a client id and tokens.
 * Login hands back a refresh token encrypted with a key derived from the password. When that token
 * is passed in again, Login decrypts it and refreshes; when the client then holds an access token,
 * the browser sign-in is skipped. Failures come back either as the numeric codes declared below,
 * chosen by ResolveException, or as text in a ref asError string together with a null or empty
 * result. Meeting defaults and the user's calendar list are fetched once and cached in instance
 * fields.
 */
using System;
using System.Web.Services.Protocols;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Collections.Generic;
using System.Runtime.InteropServices; /* for [DllImport] */
using FilrLog;
using JalvoNo;
using FilrRestLib;


namespace GroupWiseFilr
{
  /// <summary>
  /// Exposed to COM so IMSTeams can be called by COM clients; one instance holds the REST client,
  /// the credentials and the two caches, so they carry over from call to call.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(true)]
  public class MSTeams: IMSTeams
  {
    /// <summary>
    /// Stored by Login and handed to the REST client by InitRestClient, which runs only from Init,
    /// so a Login after Init does not pass them on unless Init runs again.
    /// </summary>
    protected string m_UserName;
    protected string m_Password;
    protected string m_Url;

    /// <summary>
    /// Result codes: 0 to 3 are general and credential outcomes, 16 to 19 transport failures, 32 to
    /// 36 HTTP status failures and 48 SOAP faults; ExceptionToErrorCode picks among them.
    /// </summary>
    public const uint SUCCESS = 0;
    public const uint ERROR_GENERAL = 1;
    public const uint ERROR_CREDENTIALS = 2;
    public const uint ERROR_NO_BINDER_BY_ID = 3;
    public const uint ERROR_WEB = 16;
    public const uint ERROR_WEB_HOST = 17;
    public const uint ERROR_WEB_CONNECT = 18;
    public const uint ERROR_WEB_RECEIVE = 19;
    public const uint ERROR_HTTP = 32;
    public const uint ERROR_HTTP_PATH = 33;
    public const uint ERROR_HTTP_REDIRECT = 34;
    public const uint ERROR_HTTP_CONFLICT = 35;
    public const uint ERROR_HTTP_UNAUTHORIZED = 36;
    public const uint ERROR_SOAP = 48;

    /// <summary>
    /// Created by Init and set to null when InitRestClient fails; Login then reports ERROR_WEB and
    /// SetMSTeamsOAUTHParameters does nothing.
    /// </summary>
    public WebServiceClient restClient;

    /// <summary>
    /// One logger shared by all instances; every exception caught in the meeting and calendar
    /// methods is written here as an error.
    /// </summary>
    private static readonly IFilrLog _log = FilrLogManager.GetLogger(typeof(Zoom));
    public static IFilrLog Log
    {
      get
      {
        return _log;
      }
    }


    /// <summary>
    /// Gets the configured Url for Filr.
    /// </summary>
    public string Url
    {
      get
      {
        return m_Url;
      }
    }


    // Win32 GW AuthServerCertificates()
    [DllImport("gwmsb1", CharSet = CharSet.Unicode)]
    private static extern int _AuthServerCertificates(String server, Byte[] cert, int certSize, int caller);

    /// <summary>
    /// Certificate handling
    /// </summary>
    public static bool ValidateServerCertificate(
        object sender,
        System.Security.Cryptography.X509Certificates.X509Certificate cert,
        System.Security.Cryptography.X509Certificates.X509Chain chain,
        System.Net.Security.SslPolicyErrors errs)
    {
      // A certificate with no policy errors is accepted at once; otherwise its raw bytes go to the
      // native _AuthServerCertificates with no server name, and only a return of 0 accepts it.
      bool bRet = false;
      if (errs != System.Net.Security.SslPolicyErrors.None)
      {
        if (_AuthServerCertificates(null,
                                    cert.GetRawCertData(), cert.GetRawCertData().Length,
                                    1)
           == 0)
          bRet = true;
        else
          bRet = false;
      }
      else
        bRet = true;
      return bRet;
    }

    /// <summary>
    /// Passed to the WebServiceClient constructor in Init as a callback; it returns false in every
    /// case.
    /// </summary>
    public static bool accountReset()
    {
      return false;
    }

    /// <summary>
    /// Called only from Init, right after the client is created. The validation callback is set
    /// before initializeClient so it is already in place if initialization opens a connection; any
    /// exception is logged and leaves restClient null, which Init turns into ERROR_GENERAL.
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
        Log.Error("Exception in Zoom::InitRestClient() [{0}]", ex.ToString());
        restClient = null;
      }
    }


      /// <summary>
      /// The AES key is the UTF-8 bytes of key, so key must encode to 16, 24 or 32 bytes or the Key
      /// setter throws; Login supplies a 32-character key. The IV is the same fixed value
      /// DecryptString uses, with the default CBC mode and PKCS7 padding. Example: a 5-character
      /// plain text pads to one 16-byte block, which is 24 Base64 characters.
      /// </summary>
      public static string EncryptString(string key, string plainText)
      {
          byte[] iv = new byte[16];
          byte[] array;

          using (System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create())
          {
              aes.Key = System.Text.Encoding.UTF8.GetBytes(key);
              aes.IV = iv;

              System.Security.Cryptography.ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

              using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
              {
                  using (System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(memoryStream, encryptor, System.Security.Cryptography.CryptoStreamMode.Write))
                  {
                      using (System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(cryptoStream))
                      {
                          streamWriter.Write(plainText);
                      }

                      // Read only after the writer's using block ends: disposing the writer closes
                      // the CryptoStream, which writes the final padded block, and
                      // MemoryStream.ToArray still works on the closed stream.
                      array = memoryStream.ToArray();
                  }
              }
          }

          return Convert.ToBase64String(array);
      }

      /// <summary>
      /// Reverses EncryptString with the same key rule and IV. A wrong key usually fails the
      /// padding check and throws, and text that is not Base64 throws FormatException; Login
      /// catches both and keeps the value undecrypted.
      /// </summary>
      public static string DecryptString(string key, string cipherText)
      {
          byte[] iv = new byte[16];
          byte[] buffer = Convert.FromBase64String(cipherText);

          using (System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create())
          {
              aes.Key = System.Text.Encoding.UTF8.GetBytes(key);
              aes.IV = iv;
              System.Security.Cryptography.ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

              using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(buffer))
              {
                  using (System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(memoryStream, decryptor, System.Security.Cryptography.CryptoStreamMode.Read))
                  {
                      using (System.IO.StreamReader streamReader = new System.IO.StreamReader(cryptoStream))
                      {
                          return streamReader.ReadToEnd();
                      }
                  }
              }
          }
      }


    /// <summary>
    /// Needs Init first. Stores the credentials, tries any given refresh token, and runs the
    /// interactive authorization-code flow with PKCE only when the client still has no access
    /// token. Returns SUCCESS, ERROR_CREDENTIALS when no user id comes back, ERROR_WEB without a
    /// client, or a code from ResolveException. password must not be null.
    /// </summary>
    public uint Login(string username, string password, ref string refreshToken)
    {
      m_UserName = username;
      m_Password = password;

      // Derives a 32-byte key by cycling through the password and keeping the low 7 bits of each
      // character: for abc the bytes are a, b, c, a, b, c and so on up to 32. An empty password
      // skips the loop, and the key then goes unused because both crypto steps require a non-empty
      // password.
      byte[] bytes = new byte[32];
      String sPwd = "";

      if (password != "")
      {
        int indx = 0;
        // convert the char password to a byte
        for (int i = 0; i < 32; i++)
        {
          bytes[i] = (byte)(password[indx] & 0x7F);
          indx++;
          if (indx >= password.Length)
            indx = 0;
        }
      }


      // The 7-bit bytes become a 32-character string, which EncryptString and DecryptString turn
      // back into 32 UTF-8 bytes for an AES-256 key; the byte buffer is cleared straight after.
      sPwd = System.Text.Encoding.Default.GetString(bytes);
      for (int i = 0; i < 32; i++)
        bytes[i] = 0;

      if (refreshToken != "" && restClient != null)
      {
        // This marker clears the access token instead of refreshing, so the code below starts the
        // browser sign-in.
        if (refreshToken == "GWRevokeToken")
        {
          restClient.Token = "";
        }
        else
        {
          // A stored token is expected in the encrypted Base64 form that Login returns; when
          // decryption throws, the value is passed on unchanged.
          if (password != "")
          {
            try
            {
              refreshToken = DecryptString(sPwd, refreshToken);
            }
            catch (System.Exception efile)
            {
              // If decryption fails, leave as is
            }
          }
          restClient.RefreshToken = refreshToken;
          // Whether this refresh leaves an access token on the client decides below whether the
          // browser flow runs.
          RefreshMSTeamsToken( true );
        }
      }

      uint retcode = 0;
      Exception loginEx = null;
      if (restClient != null )
      {
        // Only an empty access token starts the interactive flow; a token already present counts
        // as success, with retcode left at 0.
        if (restClient.Token == null || restClient.Token == "" )
        {
          try
          {
            String userId = String.Empty;
            String browserResult;

            String mstClient = restClient.MSTeamsTenancy;

            // Authorization URL for the configured tenancy and client id, asking for a code on the
            // native-client redirect with the online-meeting read/write scope; the PKCE challenge
            // is appended once it is generated.
            String authUrl = Properties.Settings.Default.MSSignInUrl + "/" + mstClient + "/oauth2/v2.0/authorize?client_id=" + restClient.MSTeamsClientId
              +
              "&response_type=code&redirect_uri=https%3A%2F%2Flogin.microsoftonline.com%2Fcommon%2Foauth2%2Fnativeclient&scope=OnlineMeetings.ReadWrite" +
              "";

              // Fills the client's verifier and URL-safe challenge fields; only the challenge goes
              // into the URL, and the verifier stays in a field of the client.
              restClient.GetCodeVerifierAndChallenge(ref restClient.code_Verifier, ref restClient.code_ChallengeUrlSafeEncode);

            authUrl = authUrl + "&code_challenge=" + restClient.code_ChallengeUrlSafeEncode + "&code_challenge_method=S256";

            restClient.DoFilrBrowser(authUrl, out browserResult, 0);

            if (browserResult != "")
            {
              // Pulls the code out of the redirect text: for ?code=XYZ&session_state=1 the part
              // after code= is XYZ&session_state=1, and the split at & leaves XYZ. Without code=,
              // userId stays empty and the result is ERROR_CREDENTIALS.
              int code = browserResult.IndexOf("code=") ;
              if (code >= 0){
                String authcode1 = browserResult.Substring(code+5);
                if (authcode1.IndexOf("&") > 0)
                  authcode1 = authcode1.Split('&')[0];
                // Exchanges the code on the client and returns the user id, which is the only
                // success signal checked here.
                userId = restClient.DoMSTeamsToken(authcode1);
              }
            }


            if (userId == String.Empty )
            {
              retcode = 2;
            }
          }
          catch (Exception ex)
          {
            // Kept and resolved after the try, so an exception anywhere in the flow maps to a
            // single result code.
            loginEx = ex;
          }
          if (loginEx != null)
          {
            retcode = ResolveException(loginEx);
          }
        }
      }
      else
      {
        retcode = ERROR_WEB;
      }


      // Only full success hands back the client's refresh token; any error code clears it, so no
      // token leaves Login on failure.
      if (retcode == 0)
        refreshToken = restClient.RefreshToken;
      else
        refreshToken = "";

      // The token leaves encrypted with the same password-derived key that the decrypt step above
      // uses on the next Login; if encryption throws, it is returned plain, which that decrypt
      // step also accepts.
      if (password != "" && refreshToken != "")
      {
        try
        {
          refreshToken = EncryptString(sPwd, refreshToken);
        }
        catch (Exception ex)
        {
          // If encryption fails, leave as is
        }
      }

      for (int i = 0; i < 32; i++)
        bytes[i] = 0;

      return retcode;
    }


    /// <summary>
    /// Forwards to the client; Login passes true after installing a stored refresh token, and the
    /// default is false.
    /// </summary>
    public void RefreshMSTeamsToken( bool bFirstIime = false )
    {
      restClient.RefreshMSTeamsToken(bFirstIime);
    }

    /// <summary>
    /// Initialize the configuration.
    /// </summary>
    public uint Init(string url)
    {
      // Every call replaces restClient with a new client, dropping the tokens and OAuth parameters
      // set on the previous one, so SetMSTeamsOAUTHParameters and Login must follow Init.
      uint vRetCode = SUCCESS;

      // Create REST client
      restClient = new WebServiceClient(accountReset);

      try
      {
        // The URL comes from the MSGraphUrl setting; the url argument is used only if reading that
        // setting throws UriFormatException.
        m_Url = Properties.Settings.Default.MSGraphUrl;
      }
      catch (UriFormatException ex)
      {

        m_Url = url;

      }
      // Initialize the REST client
      InitRestClient();


      // Let them know if we couldn't create the web service client.  If we
      // cannot create it, URL is bad
      if (restClient == null)
      {
        vRetCode = ERROR_GENERAL;
      }
      return vRetCode;
    }

    /// <summary>
    /// Maps an exception to a result code by its type, transport status, HTTP status or message
    /// text, checked in that order. A MessageSecurityException is first unwrapped one level to its
    /// inner exception, so a wrapped WebException is classified like a direct one; for example, a
    /// 404 inside it gives ERROR_HTTP_PATH.
    /// </summary>
    protected uint ExceptionToErrorCode(Exception ex)
    {
      uint vRetCode = SUCCESS;

      if (ex is MessageSecurityException)
      {
        // Some APIs are wrapping the exception they
        // receive from the transport with a
        // MessageSecurityException.
        ex = ex.InnerException;
      }

      if (ex is WebException)
      {
        WebException exw = (WebException)ex;
        switch (exw.Status)
        {
          // HTTP status codes are seen only as ProtocolError with an HttpWebResponse. 404, 302,
          // 409 and 401 get their own codes; any other status, or a response of another type,
          // gives ERROR_HTTP.
          case WebExceptionStatus.ProtocolError:
            if (exw.Response is HttpWebResponse)
            {
              switch (((HttpWebResponse)exw.Response).StatusCode)
              {
                case HttpStatusCode.NotFound:
                  vRetCode = ERROR_HTTP_PATH;
                  break;
                case HttpStatusCode.Found:
                  vRetCode = ERROR_HTTP_REDIRECT;
                  break;
                case HttpStatusCode.Conflict:
                  vRetCode = ERROR_HTTP_CONFLICT;
                  break;
                case HttpStatusCode.Unauthorized:
                  vRetCode = ERROR_HTTP_UNAUTHORIZED;
                  break;
                default:
                  vRetCode = ERROR_HTTP;
                  break;
              }
            }
            else
            {
              vRetCode = ERROR_HTTP;
            }
            break;
          case WebExceptionStatus.NameResolutionFailure:
            vRetCode = ERROR_WEB_HOST;
            break;
          case WebExceptionStatus.ConnectFailure:
            vRetCode = ERROR_WEB_CONNECT;
            break;
          case WebExceptionStatus.ReceiveFailure:
            vRetCode = ERROR_WEB_RECEIVE;
            break;
          default:
            vRetCode = ERROR_WEB;
            break;
        }
      }
      else if (ex is SoapException)
      {
        // SOAP faults are told apart by substrings of the message: a security-exception text means
        // bad credentials, a missing-binder text means ERROR_NO_BINDER_BY_ID, and anything else is
        // ERROR_SOAP.
        string msg = ex.Message;
        if (msg.Contains("org.apache.ws.security.WSSecurityException"))
        {
          vRetCode = ERROR_CREDENTIALS;
        }
        else if (msg.Contains("NoBinderByTheIdException"))
        {
          vRetCode = ERROR_NO_BINDER_BY_ID;
        }
        else
        {
          vRetCode = ERROR_SOAP;
        }
      }
      else if (ex.Message.Contains("Unable to connect to the remote server"))
      {
        // Matched by message text alone, so an exception of any other type carrying this message
        // also counts as a connect failure.
        vRetCode = ERROR_WEB_CONNECT;
      }
      else
      {
        vRetCode = ERROR_GENERAL;
      }

      return vRetCode;
    }


    /// <summary>
    /// Receives the Location value from ResolveException but returns ERROR_HTTP_REDIRECT whatever
    /// the address is.
    /// </summary>
    public uint HandleAuthRedirect(string redirect)
    {
      uint retcode = ERROR_HTTP_REDIRECT;

      return retcode;
    }

    /// <summary>
    /// Called by ResolveException for a 401 and returns ERROR_CREDENTIALS in every case, so an HTTP
    /// 401 reaches the caller as 2 rather than 36.
    /// </summary>
    protected uint TryNamLogin(string redirect)
    {
      return ERROR_CREDENTIALS;
    }





    /// <summary>
    /// Resolve an error based on the exception thrown.
    /// </summary>
    protected uint ResolveException(Exception ex)
    {
      // A null exception yields SUCCESS. Otherwise the code from ExceptionToErrorCode passes
      // through, except that a redirect goes to HandleAuthRedirect and a 401 to TryNamLogin, so
      // Login never returns ERROR_HTTP_UNAUTHORIZED.
      uint retcode = SUCCESS;

      if (ex != null)
      {
        String redirectAddr = null;
        retcode = ExceptionToErrorCode(ex);

        if (retcode == ERROR_HTTP_REDIRECT)
        {
          // Reads the Location header from the WebException itself, or from the inner one when
          // ExceptionToErrorCode unwrapped a MessageSecurityException; a redirect without Location
          // keeps ERROR_HTTP_REDIRECT.
          redirectAddr = ((System.Net.HttpWebResponse)(ex as System.Net.WebException ?? (System.Net.WebException)ex.InnerException).Response).Headers["Location"];
          if (redirectAddr != null)
            retcode = HandleAuthRedirect(redirectAddr);
        }
        else if (retcode == ERROR_HTTP_UNAUTHORIZED)
          retcode = TryNamLogin(null);
      }
      return retcode;
    }


    /// <summary>
    /// Returns an empty request object for the caller to fill before calling
    /// ScheduleMSTeamsMeeting.
    /// </summary>
    public IMSTeamsMeetingEvent CreateMeetingRequest()
    {
      return new MSTeamsMeetingEventImpl();
    }

    /// <summary>
    /// Copies the request field by field into a new MSTeamsMeetingEvent (body, organizer,
    /// attendees, start, end, type, subject and online flag) and creates the event through the
    /// client. The returned object carries only the new event's Id and its join URL.
    /// </summary>
    public IMSTeamsMeetingEvent ScheduleMSTeamsMeeting(
        IMSTeamsMeetingEvent meetingRequest,
        ref String asError)
    {

      MSTeamsMeetingEvent newMeeting = null;
      try
      {
        MSTeamsMeetingEvent newMeetingRequest = new MSTeamsMeetingEvent();
        newMeetingRequest.Body = new MSTeamsMeetingEventItemBody();
        // Body
        newMeetingRequest.Body.Content = meetingRequest.Body.Content;
        newMeetingRequest.Body.ContentType = meetingRequest.Body.ContentType;
        // Organizer
        String emailAddress = String.Empty;
        String displayName = String.Empty;
        // The organizer arrives through ref strings and is rebuilt as a recipient with an address
        // and a display name; both start as empty strings.
        meetingRequest.GetOrganizerEmailAddressDisplayName(ref emailAddress, ref displayName);
        newMeetingRequest.Organizer = new MSTeamsMeetingEventOnlineMeetingRecipient();
        newMeetingRequest.Organizer.EmailAddress = new MSTeamsMeetingEventAttendeeNameAddress();
        newMeetingRequest.Organizer.EmailAddress.Address = emailAddress;
        newMeetingRequest.Organizer.EmailAddress.DisplayName = displayName;
        // Attendees
        newMeetingRequest.Attendees = meetingRequest.Attendees;

        // Start
        newMeetingRequest.Start = new MSTeamsMeetingEventTime();
        newMeetingRequest.Start.DateTime = meetingRequest.Start.DateTime;
        newMeetingRequest.Start.TimeZone = meetingRequest.Start.TimeZone;
        // End
        newMeetingRequest.End = new MSTeamsMeetingEventTime();
        newMeetingRequest.End.DateTime = meetingRequest.End.DateTime;
        newMeetingRequest.End.TimeZone = meetingRequest.End.TimeZone;
        // Others
        newMeetingRequest.Type = meetingRequest.Type;
        newMeetingRequest.Subject = meetingRequest.Subject;
        newMeetingRequest.IsOnlineMeeting = meetingRequest.IsOnlineMeeting;

        newMeeting = restClient.MSTeamsCreateMeeting(newMeetingRequest);
      }
      catch (Exception ex)
      {
        Log.Error("Exception in MSTeams::ScheduleMSTeamsMeeting() [{0}]", ex.ToString());
        asError = "Exception in MSTeams::ScheduleMSTeamsMeeting() [{0}]" + ex.ToString();
      }

      // A null result from the client or any exception ends here with null; asError is set only in
      // the exception case.
      if (newMeeting == null)
        return null;

      MSTeamsMeetingEventImpl newMSTeams = new MSTeamsMeetingEventImpl();
      newMSTeams.OnlineMeeting = new MSTeamsMeetingEventOnlineMeetingInfo();
      newMSTeams.OnlineMeeting.JoinUrl = newMeeting.OnlineMeeting.JoinUrl;
      newMSTeams.Id = newMeeting.Id;
      return newMSTeams as IMSTeamsMeetingEvent;
    }


    public IMSTeamsOnlineMeeting CreateOnlineMeetingRequest()
    {
      return new MSTeamsOnlineMeetingImpl();
    }

    public IMSTeamsMeetingParticipantInfo CreateMeetingParticipant()
    {
      return new MSTeamsMeetingParticipantInfoImpl();
    }

    /// <summary>
    /// Creates Participants, the organizer and the attendee list on first need. The organizer slot
    /// holds one person, so a second organizer call overwrites its Upn with role presenter; each
    /// attendee call appends a new entry with role attendee and does not check for duplicates.
    /// </summary>
    public void AddMeetingParticipant( 
      IMSTeamsOnlineMeeting meetingRequest, 
      IMSTeamsMeetingParticipantInfo attendee, 
      bool bIsOrganizer )
    {
      if (meetingRequest.Participants == null)
        meetingRequest.Participants = new MSTeamsMeetingParticipantsImpl();
      if (bIsOrganizer)
      {
        if (meetingRequest.Participants.Organizer == null)
          meetingRequest.Participants.Organizer = new MSTeamsMeetingParticipantInfo();
        meetingRequest.Participants.Organizer.Upn = attendee.Upn;
        meetingRequest.Participants.Organizer.Role = "presenter";
      }
      else
      {
        if (meetingRequest.Participants.Attendees == null)
          meetingRequest.Participants.Attendees = new List<MSTeamsMeetingParticipantInfo>();
        MSTeamsMeetingParticipantInfo newAtt = new MSTeamsMeetingParticipantInfo();
        newAtt.Upn = attendee.Upn;
        newAtt.Role = "attendee";
        meetingRequest.Participants.Attendees.Add(newAtt);
      }
    }

    /// <summary>
    /// Converts the request with Get, creates the online meeting and wraps the result with Set in a
    /// new MSTeamsOnlineMeetingImpl. Returns null with asError filled when creation throws, and
    /// null without asError when the client returns null.
    /// </summary>
    public IMSTeamsOnlineMeeting ScheduleMSTeamsOnlineMeeting( 
      IMSTeamsOnlineMeeting meetingRequest,
      ref String asError)
    {
      MSTeamsOnlineMeeting newMeeting = null;
      try
      {
        MSTeamsOnlineMeeting newMeetingRequest = meetingRequest.Get();
        newMeeting = restClient.MSTeamsCreateOnlineMeeting(newMeetingRequest);
      }
      catch (Exception ex)
      {
        Log.Error("Exception in MSTeams::ScheduleMSTeamsOnlineMeeting() [{0}]", ex.ToString());
        asError = "Exception in MSTeams::ScheduleMSTeamsOnlineMeeting() [{0}]" + ex.ToString();

      }
      if (newMeeting != null)
      {
        MSTeamsOnlineMeetingImpl newMSTeamsOnlineMeeting = new MSTeamsOnlineMeetingImpl();
        newMSTeamsOnlineMeeting.Set(newMeeting);
        return newMSTeamsOnlineMeeting;
      }
      return null;
    }



    /// <summary>
    /// Resolves meetingId through a list lookup first: when the lookup returns a list, the first
    /// entry's Id replaces the given value; otherwise the given value is deleted as is. An empty
    /// list makes value[0] throw, which is caught, so nothing is deleted and asError is set.
    /// </summary>
    public void MSTeamsDeleteMeeting( String meetingId, ref String asError )
    {
      try
      {
        // Look up the meeting to get its id
        MSTeamsOnlineMeetingListOfOne JustGet = restClient.MSTeamsGetOnlineMeetingL1( meetingId );
        if (JustGet != null && JustGet.value != null)
          meetingId = JustGet.value[0].Id;
        restClient.MSTeamsDeleteOnlineMeeting(meetingId);
      }
      catch (Exception ex)
      {
        Log.Error("Exception in MSTeams::ZoomDeleteMeeting() [{0}]", ex.ToString());
        asError = "Exception in MSTeams::ZoomDeleteMeeting() [{0}]" + ex.ToString();

      }
    }


    /// <summary>
    /// Never returns null: the lookup's first entry is copied in with Set, and when the lookup
    /// finds nothing or throws, the caller gets an empty MSTeamsOnlineMeetingImpl, with asError set
    /// only for the exception.
    /// </summary>
    public IMSTeamsOnlineMeeting MSTeamsGetOnlineMeeting(String meetingId, ref String asError)
    {
      MSTeamsOnlineMeetingImpl jm = new MSTeamsOnlineMeetingImpl();

      MSTeamsOnlineMeetingListOfOne retVal = null;
      MSTeamsOnlineMeeting meeting = null;
      try
      {
        retVal = restClient.MSTeamsGetOnlineMeetingL1(meetingId);
        if (retVal != null && retVal.value != null)
        {
          meeting = retVal.value[0];
        }
      }
      catch (Exception ex)
      {
        Log.Error("Exception in MSTeams::MSTeamsGetOnlineMeeting() [{0}]", ex.ToString());
        asError = "Exception in MSTeams::MSTeamsGetOnlineMeeting() [{0}]" + ex.ToString();
      }
      if (meeting != null)
        jm.Set(meeting);

      return jm;
    }



    /// <summary>
    /// Returns a new, empty settings object, separate from the cached defaults in m_Settings.
    /// </summary>
    public ILocalMSTeamsOnlineMeetingSettings MSTeamsGetlMSTeamsOnlineMeetingSettingsObj()
    {
      return new LocalMSTeamsOnlineMeetingSettings();
    }

    /// <summary>
    /// Maps the service's scope strings to lobbyBypassScope by exact, case-sensitive match; any
    /// other value, including null, becomes unknownFutureValue.
    /// </summary>
    private lobbyBypassScope LobbyStringToEnum(string Scope)
    {
      switch (Scope)
      {
        case "organizer":
          return lobbyBypassScope.organizer;
        case "organization":
          return lobbyBypassScope.organization;
        case "organizationAndFederated":
          return lobbyBypassScope.organizationAndFederated;
        case "invited":
          return lobbyBypassScope.invited;
        case "organizationExcludingGuests":
          return lobbyBypassScope.organizationExcludingGuests;
        case "everyone":
          return lobbyBypassScope.everyone;
        default:
          return lobbyBypassScope.unknownFutureValue;
      }
    }

    /// <summary>
    /// Cache for MSTeamsGetDefaultSettings; marked known only when both probe meetings succeed,
    /// after which this instance never asks the service again.
    /// </summary>
    private LocalMSTeamsOnlineMeetingSettings m_Settings = new LocalMSTeamsOnlineMeetingSettings();

    /// <summary>
    /// Finds the service's defaults, and which settings policy locks, by creating and deleting two
    /// probe meetings. The first probe requests SavedSettings, or a fresh settings object when it
    /// is null, and any value returned differently is marked locked. The second requests the
    /// opposite of every value; a field that again comes back different is locked, and its returned
    /// value becomes the default. SavedSettings is changed in place. Always returns m_Settings,
    /// which is unfilled or partly filled if a probe failed.
    /// </summary>
    public ILocalMSTeamsOnlineMeetingSettings MSTeamsGetDefaultSettings( ILocalMSTeamsOnlineMeetingSettings SavedSettings, ref String asError)
    {

      if (!m_Settings.m_bSettingsKnown)
      {
        IMSTeamsOnlineMeeting newMeetingRequest = CreateOnlineMeetingRequest();
        MSTeamsOnlineMeeting newMeeting = null;
        try
        {
          if (SavedSettings == null)
            SavedSettings = new LocalMSTeamsOnlineMeetingSettings();
          newMeetingRequest.LobbyBypassSettingsScope = SavedSettings.LobbyBypassSettingsScope;
          newMeetingRequest.AllowAttendeeToEnableCamera = SavedSettings.AllowAttendeeToEnableCamera;
          newMeetingRequest.AllowAttendeeToEnableMic = SavedSettings.AllowAttendeeToEnableMic;
          newMeetingRequest.JoinMeetingIdSettingsIsPasscodeRequired = SavedSettings.IsPasscodeRequired;
          newMeetingRequest.RecordAutomatically = SavedSettings.RecordAutomatically;
          newMeetingRequest.AllowParticipantsToChangeName = SavedSettings.AllowParticipantsToChangeName;

          MSTeamsOnlineMeeting newMeetingRequest1 = newMeetingRequest.Get();
          // Create the dummy meeting to get the defaults
          newMeeting = restClient.MSTeamsCreateOnlineMeeting(newMeetingRequest1);
          if (newMeeting != null)
          {
            // Success
            m_Settings.LobbyBypassSettingsScope = LobbyStringToEnum(newMeeting.LobbyBypassSettings.Scope);
            m_Settings.AllowAttendeeToEnableCamera = newMeeting.AllowAttendeeToEnableCamera;
            m_Settings.AllowAttendeeToEnableMic = newMeeting.AllowAttendeeToEnableMic;
            m_Settings.IsPasscodeRequired = newMeeting.JoinMeetingIdSettings.IsPasscodeRequired;
            m_Settings.RecordAutomatically = newMeeting.RecordAutomatically;

            // Store which settings are locked now
            if (m_Settings.LobbyBypassSettingsScope != SavedSettings.LobbyBypassSettingsScope)
              m_Settings.LobbyBypassSettingsScopeLocked = true;
            if (m_Settings.AllowAttendeeToEnableCamera != SavedSettings.AllowAttendeeToEnableCamera)
              m_Settings.AllowAttendeeToEnableCameraLocked = true;
            if (m_Settings.AllowAttendeeToEnableMic != SavedSettings.AllowAttendeeToEnableMic)
              m_Settings.AllowAttendeeToEnableMicLocked = true;
            if (m_Settings.IsPasscodeRequired != SavedSettings.IsPasscodeRequired)
              m_Settings.IsPasscodeRequiredLocked = true;
            if (m_Settings.RecordAutomatically != SavedSettings.RecordAutomatically)
              m_Settings.RecordAutomaticallyLocked = true;

            // Dummy meeting
            String dummyMeetingId = newMeeting.Id;
            // Delete dummy meeting
            restClient.MSTeamsDeleteOnlineMeeting(dummyMeetingId);

            // Reset settings
            if (SavedSettings.LobbyBypassSettingsScope != lobbyBypassScope.everyone)
              SavedSettings.LobbyBypassSettingsScope = lobbyBypassScope.everyone;
            else
              SavedSettings.LobbyBypassSettingsScope = lobbyBypassScope.organizer;
            // Each boolean is inverted, and the lobby scope above becomes everyone, or organizer
            // when it already was everyone, so the second probe asks for something different in
            // every field.
            SavedSettings.AllowAttendeeToEnableCamera = !SavedSettings.AllowAttendeeToEnableCamera;
            SavedSettings.AllowAttendeeToEnableMic = !SavedSettings.AllowAttendeeToEnableMic;
            SavedSettings.IsPasscodeRequired = !SavedSettings.IsPasscodeRequired;
            SavedSettings.RecordAutomatically = !SavedSettings.RecordAutomatically;


            newMeetingRequest.LobbyBypassSettingsScope = SavedSettings.LobbyBypassSettingsScope;
            newMeetingRequest.AllowAttendeeToEnableCamera = SavedSettings.AllowAttendeeToEnableCamera;
            newMeetingRequest.AllowAttendeeToEnableMic = SavedSettings.AllowAttendeeToEnableMic;
            newMeetingRequest.JoinMeetingIdSettingsIsPasscodeRequired = SavedSettings.IsPasscodeRequired;
            newMeetingRequest.RecordAutomatically = SavedSettings.RecordAutomatically;

            newMeetingRequest1 = newMeetingRequest.Get();

            // Create the dummy meeting to get the defaults
            newMeeting = restClient.MSTeamsCreateOnlineMeeting(newMeetingRequest1);
            if (newMeeting != null)
            {
              LocalMSTeamsOnlineMeetingSettings newDefaults = new LocalMSTeamsOnlineMeetingSettings();
              // Success
              newDefaults.LobbyBypassSettingsScope = LobbyStringToEnum(newMeeting.LobbyBypassSettings.Scope);
              newDefaults.AllowAttendeeToEnableCamera = newMeeting.AllowAttendeeToEnableCamera;
              newDefaults.AllowAttendeeToEnableMic = newMeeting.AllowAttendeeToEnableMic;
              newDefaults.IsPasscodeRequired = newMeeting.JoinMeetingIdSettings.IsPasscodeRequired;
              newDefaults.RecordAutomatically = newMeeting.RecordAutomatically;

              // Use these as defaults for things that are locked
              if (newDefaults.LobbyBypassSettingsScope != SavedSettings.LobbyBypassSettingsScope)
              {
                m_Settings.LobbyBypassSettingsScope = newDefaults.LobbyBypassSettingsScope;
                m_Settings.LobbyBypassSettingsScopeLocked = true;
              }
              // Example with a saved camera value of true: if the first probe returns false, the
              // camera is locked with default false, and the second probe asks for false, gets
              // false and changes nothing. If the service does not enforce it, the probes return
              // true and then false, matching both requests, so the default stays true and
              // unlocked.
              if (newDefaults.AllowAttendeeToEnableCamera != SavedSettings.AllowAttendeeToEnableCamera)
              {
                m_Settings.AllowAttendeeToEnableCamera = newDefaults.AllowAttendeeToEnableCamera;
                m_Settings.AllowAttendeeToEnableCameraLocked = true;
              }
              if (newDefaults.AllowAttendeeToEnableMic != SavedSettings.AllowAttendeeToEnableMic)
              {
                m_Settings.AllowAttendeeToEnableMic = newDefaults.AllowAttendeeToEnableMic;
                m_Settings.AllowAttendeeToEnableMicLocked = true;
              }
              if (newDefaults.IsPasscodeRequired != SavedSettings.IsPasscodeRequired)
              {
                m_Settings.IsPasscodeRequired = newDefaults.IsPasscodeRequired;
                m_Settings.IsPasscodeRequiredLocked = true;
              }
              if (newDefaults.RecordAutomatically != SavedSettings.RecordAutomatically)
              {
                m_Settings.RecordAutomatically = newDefaults.RecordAutomatically;
                m_Settings.RecordAutomaticallyLocked = true;
              }
              // This setting is not probed: it is reported as off and unlocked whatever the
              // service does.
              m_Settings.AllowParticipantsToChangeName = false;
              m_Settings.AllowParticipantsToChangeNameLocked = false;

              // Dummy meeting
              dummyMeetingId = newMeeting.Id;
              // Delete dummy meeting
              restClient.MSTeamsDeleteOnlineMeeting(dummyMeetingId);

              // Set only after the second probe succeeds, so a failed run is retried on the next
              // call.
              m_Settings.m_bSettingsKnown = true;
            }
          }
        }
        catch (Exception ex)
        {
          Log.Error("Exception in MSTeams::MSTeamsGetDefaultSettings() [{0}]", ex.ToString());
          asError = "Exception in MSTeams::MSTeamsGetDefaultSettings() [{0}]" + ex.ToString();
        }
      }
      return m_Settings;
    }


    /// <summary>
    /// Converts the request with Get before the lookup and outside any try, then resolves meetingId
    /// to the Id of the first lookup result. The edit is sent only when that lookup found a
    /// meeting; a lookup error or an empty result leaves the meeting unchanged.
    /// </summary>
    public void MSTeamsEditOnlineMeeting(String meetingId, IMSTeamsOnlineMeeting meetingRequest, ref String asError)
    {
      MSTeamsOnlineMeeting jm = meetingRequest.Get();

      MSTeamsOnlineMeeting meetingCheck = null;
      try
      {
        MSTeamsOnlineMeetingListOfOne rr = restClient.MSTeamsGetOnlineMeetingL1(meetingId);
        if (rr != null && rr.value != null)
        {
          meetingCheck = rr.value[0];
          meetingId = meetingCheck.Id;
        }
      }
      catch (Exception ex)
      {
        Log.Error("Exception in Zoom::MSTeamsEditOnlineMeeting() [{0}]", ex.ToString());
        asError = "Exception in Zoom::MSTeamsEditOnlineMeeting() [{0}]" + ex.ToString();
      }
      if (meetingCheck != null)
      {
        try
        {
          // The join-id settings and the organizer are cleared on the outgoing object, so the edit
          // request is sent without them.
          jm.JoinMeetingIdSettings = null;
          if (jm.Participants != null)
            jm.Participants.Organizer = null;
          restClient.MSTeamsEditOnlineMeeting(meetingId, jm);
        }
        catch (Exception ex)
        {
          Log.Error("Exception in Zoom::MSTeamsEditOnlineMeeting() [{0}]", ex.ToString());
          asError = "Exception in Zoom::MSTeamsEditOnlineMeeting() [{0}]" + ex.ToString();
        }
      }
    }

    /// <summary>
    /// Calendar list shared by the three scheduler methods below; whichever runs first loads it,
    /// and it is kept for the life of the instance. A fetch that throws or returns null leaves it
    /// null, so the next call tries again.
    /// </summary>
    private List<MSTeamsCalendar> m_Calendars = null;

    /// <summary>
    /// Counts all cached calendars, including ones the user cannot edit; 0 when the list could not
    /// be loaded.
    /// </summary>
    public int MSTeamsGetUserSchedulerCount(ref String asError)
    {

      if (m_Calendars == null)
      {
        try
        {
          MSTeamsCalendars rr = restClient.MSTeamsGetCalendars();
          if (rr != null)
            m_Calendars = rr.Value;
        }
        catch (Exception ex)
        {
          Log.Error("Exception in Zoom::MSTeamsGetUserSchedulerCount() [{0}]", ex.ToString());
          asError = "Exception in Zoom::MSTeamsGetUserSchedulerCount() [{0}]" + ex.ToString();
        }
      }
      if (m_Calendars != null)
        return m_Calendars.Count;
      return 0;
    }


    /// <summary>
    /// True when some cached calendar is editable and its owner address equals asProxyUser exactly,
    /// case included.
    /// </summary>
    public bool MSTeamsCanScheduleMeetingFor(String asProxyUser, ref String asError)
    {
      if (m_Calendars == null)
      {
        try
        {
          MSTeamsCalendars rr = restClient.MSTeamsGetCalendars();
          if (rr != null)
            m_Calendars = rr.Value;
        }
        catch (Exception ex)
        {
          Log.Error("Exception in Zoom::MSTeamsCanScheduleMeetingFor() [{0}]", ex.ToString());
          asError = "Exception in Zoom::MSTeamsCanScheduleMeetingFor() [{0}]" + ex.ToString();
        }
      }
      if (m_Calendars != null)
      {
        foreach (MSTeamsCalendar cal in m_Calendars)
        {
          if (cal.Owner.Address == asProxyUser && cal.CanEdit)
            return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Indexes the same cached list that MSTeamsGetUserSchedulerCount counts, so i runs from 0 to
    /// that count minus one. Returns the owner's address only for an editable calendar, and null
    /// for a read-only one or an index past the end; i must not be negative.
    /// </summary>
    public String MSTeamsGetUserScheduler(int i, ref String asError)
    {
      if (m_Calendars == null)
      {
        try
        {
          MSTeamsCalendars rr = restClient.MSTeamsGetCalendars();
          if (rr != null)
            m_Calendars = rr.Value;
        }
        catch (Exception ex)
        {
          Log.Error("Exception in Zoom::MSTeamsGetUserScheduler() [{0}]", ex.ToString());
          asError = "Exception in Zoom::MSTeamsGetUserScheduler() [{0}]" + ex.ToString();
        }
      }
      if (m_Calendars != null)
      {
        if (i < m_Calendars.Count)
        {
          if (m_Calendars[i].CanEdit)
            return m_Calendars[i].Owner.Address;
          else
            return null;
        }
      }
      return null;
    }


    /// <summary>
    /// Stores the tenancy, client id and secret on the client, and Login builds its authorization
    /// URL from the first two. Ignored when restClient is null, so it belongs after a successful
    /// Init and before Login.
    /// </summary>
    public void SetMSTeamsOAUTHParameters(String asClientTenancy, String asClientId, String asClientSecret)
    {
      if (restClient != null)
      {
        restClient.MSTeamsTenancy = asClientTenancy;
        restClient.MSTeamsClientId = asClientId;
        restClient.MSTeamsClientSecret = asClientSecret;
      }
    }

  }
}
