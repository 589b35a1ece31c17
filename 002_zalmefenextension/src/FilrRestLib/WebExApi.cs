/*
 * Calls the WebEx meeting REST API for meetings, templates, preferences, invitees and people, and
 * exchanges or renews WebEx tokens. Each call writes its body as JSON, sends it through the shared
 * Request helper and parses the reply with Read. The send goes through WebEx, so transport
 * failures surface as a plain Exception. The token calls instead report failure only by leaving
 * Token empty.
 */
using System;
using System.Net;
using JalvoNo;

namespace FilrRestLib
{
    //**************************************************************************
    // WebServiceClient: the WebEx sign-in and API, relative to the url given to
    // initializeClient. A failed WebEx call throws an exception whose
    // InnerException is the WebException with the unread WebExErrorResponse.
    //**************************************************************************
    public partial class WebServiceClient
    {
        public string WebExClientId { get; set; }
        public string WebExClientSecret { get; set; }

        private static string WebExTokenUrl
        {
            get { return GroupWiseFilr.Properties.Settings.Default.WebExSignInUrl + "/access_token"; }
        }

        public string DoWebExToken(string code)
        {
            bool proxyFail = false;
            // The proxy flag is discarded, so a WebEx caller learns of a refused code only from
            // the empty result.
            return DoToken(WebExTokenUrl, code, WebExClientId, WebExClientSecret, ref proxyFail);
        }

        public bool RefreshWebExToken(bool firstTime)
        {
            // This renews the same Token and RefreshToken fields that the Zoom calls use, so only
            // one service's tokens are held at a time.
            return DoRefresh(WebExTokenUrl, WebExClientId, WebExClientSecret);
        }

        /// <summary>
        /// Only a WebException is wrapped; others, such as a failure inside Write, pass through
        /// unchanged, and Read runs outside this wrapper.
        /// </summary>
        private T WebEx<T>(Func<T> call)
        {
            try
            {
                return call();
            }
            catch (WebException wex)
            {
                throw new Exception("The WebEx request failed: " + wex.Message, wex);
            }
        }

        private string WebExSend(string method, string url, object body)
        {
            // A null body sends no content and no content type, as the GET and DELETE calls need.
            return WebEx(() => Request(method, url, body == null ? null : System.Text.Encoding.UTF8.GetBytes(Write(body)), body == null ? null : "application/json"));
        }

        public WebExMeeting WebExCreateMeeting(WebExMeeting meeting)
        {
            return Read<WebExMeeting>(WebExSend("POST", "/meetings", meeting));
        }

        public WebExMeetingTemplateNamesList WebExListMeetingTemplates()
        {
            return Read<WebExMeetingTemplateNamesList>(WebExSend("GET", "/meetings/templates?templateType=meeting", null));
        }

        public WebExMeetingTemplate WebExGetMeetingTemplate(string id)
        {
            return Read<WebExMeetingTemplate>(WebExSend("GET", "/meetings/templates/" + Query(id), null));
        }

        public WebExPersonalPreferenceDetails WebExGetPersonalPrefrences()
        {
            return Read<WebExPersonalPreferenceDetails>(WebExSend("GET", "/meetingPreferences", null));
        }

        public WebExMeeting WebExGetPMRMeeting(string id)
        {
            return Read<WebExMeeting>(WebExSend("GET", "/meetings/" + Query(id), null));
        }

        public WebExMeetingL1 WebExGetMeetingL1(string meetingNumber)
        {
            return Read<WebExMeetingL1>(WebExSend("GET", "/meetings?meetingNumber=" + Query(meetingNumber), null));
        }

        public void WebExDeleteMeeting(string id)
        {
            // The reply body is ignored here and in the invitee and edit calls below; only an
            // exception reports failure.
            WebExSend("DELETE", "/meetings/" + Query(id), null);
        }

        public WebExGetInviteeObjectList WebExListMeetingInvitees(string meetingId)
        {
            return Read<WebExGetInviteeObjectList>(WebExSend("GET", "/meetingInvitees?meetingId=" + Query(meetingId), null));
        }

        public void WebExDeleteMeetingInvitee(string inviteeId)
        {
            WebExSend("DELETE", "/meetingInvitees/" + Query(inviteeId), null);
        }

        public void WebExCreateMeetingInvitee(WebExCreateInviteeObject invitee)
        {
            WebExSend("POST", "/meetingInvitees", invitee);
        }

        public void WebExEditMeeting(string id, WebExMeeting meeting)
        {
            WebExSend("PUT", "/meetings/" + Query(id), meeting);
        }

        public WebExPersonList WebExGetUserInfo(string email)
        {
            // A null result or a missing items list both become empty, so callers can loop over
            // Items without checks.
            WebExPersonList people = Read<WebExPersonList>(WebExSend("GET", "/people?email=" + Query(email), null)) ?? new WebExPersonList();
            if (people.Items == null)
                people.Items = new System.Collections.Generic.List<WebExPerson>();
            return people;
        }
    }
}
