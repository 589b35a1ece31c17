/*
 * Handles the Microsoft sign-in token exchange and the Graph calls for Teams meetings and
 * calendars. Tokens are fetched from the sign-in URL built from the settings and the tenancy.
 * Meeting and calendar requests are paths relative to the base from initializeClient. A request
 * carries the bearer Token only while the client is not in Filr mode; in Filr mode it gets Basic
 * authentication instead.
 */
using JalvoNo;

namespace FilrRestLib
{
    //**************************************************************************
    // WebServiceClient: the Microsoft sign-in and the Graph calls of MS Teams,
    // relative to the url given to initializeClient
    //**************************************************************************
    public partial class WebServiceClient
    {
        /// <summary>
        /// The tenancy, client id and secret must be set before a token call, because the token URL
        /// and the token request are built from them.
        /// </summary>
        public string MSTeamsTenancy { get; set; }
        public string MSTeamsClientId { get; set; }
        public string MSTeamsClientSecret { get; set; }

        private string MSTeamsTokenUrl
        {
            // With the tenancy "t1", this is the MSSignInUrl setting followed by
            // "/t1/oauth2/v2.0/token".
            get { return GroupWiseFilr.Properties.Settings.Default.MSSignInUrl + "/" + MSTeamsTenancy + "/oauth2/v2.0/token"; }
        }

        public string DoMSTeamsToken(string code)
        {
            // Nothing here reads the proxy-failure flag that DoToken sets.
            bool proxyFail = false;
            return DoToken(MSTeamsTokenUrl, code, MSTeamsClientId, MSTeamsClientSecret, ref proxyFail);
        }

        public bool RefreshMSTeamsToken(bool firstTime)
        {
            return DoRefresh(MSTeamsTokenUrl, MSTeamsClientId, MSTeamsClientSecret);
        }

        public MSTeamsMeetingEvent MSTeamsCreateMeeting(MSTeamsMeetingEvent meetingEvent)
        {
            // Graph returns the created event, which is deserialized with the same contract that
            // was sent.
            return Read<MSTeamsMeetingEvent>(POST("/me/events", Write(meetingEvent)));
        }

        public MSTeamsOnlineMeeting MSTeamsCreateOnlineMeeting(MSTeamsOnlineMeeting meeting)
        {
            return Read<MSTeamsOnlineMeeting>(POST("/me/onlineMeetings", Write(meeting)));
        }

        // the online meeting whose join meeting id is key, as a list of one
        public MSTeamsOnlineMeetingListOfOne MSTeamsGetOnlineMeetingL1(string key)
        {
            // The whole filter expression is URL-encoded, with spaces becoming "+". The key is
            // placed between single quotes without escaping.
            return Read<MSTeamsOnlineMeetingListOfOne>(GET("/me/onlineMeetings?$filter=" + Query("joinMeetingIdSettings/joinMeetingId eq '" + key + "'")));
        }

        public void MSTeamsDeleteOnlineMeeting(string id)
        {
            // Any reply body is read and discarded. A failure still throws from Send.
            Request("DELETE", "/me/onlineMeetings/" + Query(id), null, null);
        }

        public void MSTeamsEditOnlineMeeting(string id, MSTeamsOnlineMeeting meeting)
        {
            // Request takes bytes, so the JSON text is encoded as UTF-8 before the PATCH is sent.
            Request("PATCH", "/me/onlineMeetings/" + Query(id), System.Text.Encoding.UTF8.GetBytes(Write(meeting)), "application/json");
        }

        public MSTeamsCalendars MSTeamsGetCalendars()
        {
            return Read<MSTeamsCalendars>(GET("/me/calendars"));
        }
    }
}
