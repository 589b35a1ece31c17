/*
 * Tests the WebEx client end to end against the in-process server: OAuth sign-in and token reuse,
 * template and preference reads, scheduling with invitees or in the personal room, edit and
 * delete, and user lookup. The API address goes into Init, while sign-in uses WebExSignInUrl from
 * Settings. That is why a client aimed at a closed port can still log in and then fail on its
 * first API call. The server's Describe method summarizes a stored meeting, so the edit test can
 * compare the state before and after.
 */
using System;
using GroupWiseFilr;
using Xunit;

namespace Tests
{
    public class WebExTests
    {
        /// <summary>
        /// Init returns 0 for a usable address. Reading WebExApiUrl also starts the server on first
        /// use.
        /// </summary>
        private static IWebEx Login(ref string refreshToken, string password = "secret")
        {
            IWebEx webex = new WebEx();
            Assert.Equal(0u, webex.Init(StandIns.WebExApiUrl));
            webex.SetWebExOAUTHParameters("gw-client", "gw-secret");
            Assert.Equal(0u, webex.Login("ann", password, ref refreshToken));
            return webex;
        }

        private static IWebEx Login()
        {
            string refreshToken = "";
            return Login(ref refreshToken);
        }

        private static IWebExMeetingEvent Request(IWebEx webex, string title, params string[] invitees)
        {
            IWebExMeetingEvent request = webex.CreateMeetingRequest();
            request.title = title;
            request.Start = "2027-04-01T10:00:00Z";
            request.End = "2027-04-01T11:00:00Z";
            request.TimeZone = "UTC";
            request.Agenda = "Agenda of " + title;
            foreach (string email in invitees)
            {
                IWebExInviteeObjectForCreateMeeting invitee = webex.CreateMeetingParticipant();
                invitee.Email = email;
                invitee.DisplayName = email.Split('@')[0];
                webex.AddMeetingParticipant(request, invitee);
            }
            return request;
        }

        [Fact]
        public void W1_SignInThenLogInAgainWithTheStoredRefreshToken()
        {
            string refreshToken = "", umlautToken = "";
            Login(ref refreshToken);
            Login(ref umlautToken, "Kennwört");
            Assert.NotEqual("", refreshToken);
            // Clearing the server's sign-in user makes the following Login rely on the kept
            // refresh token. finally puts ann back for the other tests.
            StandIns.Server.WebEx.SignInUser = null;
            try
            {
                Login(ref refreshToken);
                string revoked = "GWRevokeToken";
                IWebEx webex = new WebEx();
                webex.Init(StandIns.WebExApiUrl);
                webex.SetWebExOAUTHParameters("gw-client", "gw-secret");
                Assert.Equal(WebEx.ERROR_CREDENTIALS, webex.Login("ann", "secret", ref revoked));
                IWebEx unset = new WebEx();
                // Init answers 1 for a string that is not a URL, and Login on that object then
                // returns ERROR_WEB.
                Assert.Equal(1u, unset.Init("no address"));
                Assert.Equal(WebEx.ERROR_WEB, unset.Login("ann", "secret", ref refreshToken));
                // a token kept for a password with non-ASCII letters is encrypted: only that password opens it
                string copy = umlautToken;
                // The umlaut token opened with a different password is refused as bad credentials.
                // The next line shows it still opens with the right one.
                Assert.Equal(WebEx.ERROR_CREDENTIALS, webex.Login("ann", "another", ref copy));
                Login(ref umlautToken, "Kennwört");
            }
            finally
            {
                StandIns.Server.WebEx.SignInUser = "ann@example.com";
            }
        }

        [Fact]
        public void W2_TemplatesAndPersonalPreferences()
        {
            IWebEx webex = Login();
            string error = "";
            string names = webex.GetMeetingTemplateNames(ref error);
            // Templates come back as one string of {name=id} pairs separated by commas, in the
            // server's order. The ids are what GetMeetingTemplate takes, as the next call shows.
            Assert.Equal("{Standard meeting=tpl-standard},{Default meeting=tpl-default},{Team sync*=tpl-team}", names);
            IWebExMeetingEvent template = webex.GetMeetingTemplate("tpl-team", ref error);
            Assert.True(template.WebExAutoRecording);
            IWebExMeetingEvent preferences = webex.GetPersonalPreferences(ref error);
            Assert.Equal("", error);
            Assert.True(preferences.WebExUsePersonalRoom);
            Assert.EndsWith("/meet/ann", preferences.WebLink);
            Assert.False(preferences.WebExJoinBeforeHost);
            Assert.True(preferences.WebExAllowUnmute);
            Assert.Equal(5, preferences.WebExJoinBeforeHostMinutes);
        }

        [Fact]
        public void W3_ScheduleAMeetingWithInviteesAndInThePersonalRoom()
        {
            IWebEx webex = Login();
            string error = "";
            IWebExMeetingEvent meeting = webex.ScheduleWebExMeeting(Request(webex, "Roadmap", "bob@example.com"), ref error);
            Assert.Equal("", error);
            // A normal meeting gets a 10-character meeting number, a j.php join link and the
            // server's toll number, with PMRId left empty.
            Assert.Equal(10, meeting.Id.Length);
            Assert.Contains("/j.php?MTID=", meeting.WebLink);
            Assert.Equal("US Toll +1-415-555-0199", meeting.PhoneNumbers);
            Assert.Equal("", meeting.PMRId);
            IWebExMeetingEvent room = Request(webex, "Quick chat");
            // Scheduling in the personal room gives a PMR_ id and the number 2550001111 instead of
            // a new meeting number.
            room.WebExUsePersonalRoom = true;
            IWebExMeetingEvent inRoom = webex.ScheduleWebExMeeting(room, ref error);
            Assert.StartsWith("PMR_", inRoom.PMRId);
            Assert.Equal("2550001111", inRoom.Id);
            IWebExMeetingEvent backwards = Request(webex, "Backwards");
            backwards.End = "2027-04-01T09:00:00Z";
            // An end before the start yields null. error ends with the server's message, so the
            // client puts its own text in front of it.
            Assert.Null(webex.ScheduleWebExMeeting(backwards, ref error));
            Assert.EndsWith("The end of the meeting must be after its start.", error);
            IWebEx closed = new WebEx();
            // Nothing listens on port 1 of loopback, yet Login still returns 0 because sign-in
            // goes to WebExSignInUrl. The failure shows only when scheduling.
            closed.Init("http://127.0.0.1:1/webex/v1");
            closed.SetWebExOAUTHParameters("gw-client", "gw-secret");
            string token = "";
            Assert.Equal(0u, closed.Login("ann", "secret", ref token));
            Assert.Null(closed.ScheduleWebExMeeting(Request(closed, "Offline"), ref error));
            Assert.Contains("The WebEx request failed", error);
        }

        [Fact]
        public void W4_GetEditWithInviteesAndDelete()
        {
            IWebEx webex = Login();
            string error = "";
            string number = webex.ScheduleWebExMeeting(Request(webex, "Review", "bob@example.com", "carol@example.com"), ref error).Id;
            IWebExMeetingEvent read = webex.WebExGetMeeting(number, "", ref error);
            Assert.Equal(number, read.Id);
            // Describe is read before the edit and joins title, end and invitees with '|'.
            // Comparing it with the state afterwards shows the edit replaced carol with dan rather
            // than adding to the list.
            string before = StandIns.Server.WebEx.Describe(number);
            IWebExMeetingEvent change = Request(webex, "Review, longer", "bob@example.com", "dan@example.com");
            change.End = "2027-04-01T12:00:00Z";
            Assert.Equal(number, webex.WebExEditMeeting(number, change, "", ref error));
            Assert.Equal("Review|2027-04-01T11:00:00Z|bob@example.com,carol@example.com", before);
            Assert.Equal("Review, longer|2027-04-01T12:00:00Z|bob@example.com,dan@example.com", StandIns.Server.WebEx.Describe(number));
            webex.WebExDeleteMeeting(number, "", ref error);
            // error is cleared so the check below sees only the failure of reading the deleted
            // meeting.
            error = "";
            Assert.Null(webex.WebExGetMeeting(number, "", ref error));
            Assert.NotEqual("", error);
        }

        [Fact]
        public void W5_OnlyKnownPeopleAreValidUsers()
        {
            IWebEx webex = Login();
            string error = "";
            Assert.True(webex.WebExIsValidUser("bob@example.com", ref error));
            // An address the server does not know gives false.
            Assert.False(webex.WebExIsValidUser("nobody@example.com", ref error));
        }
    }
}
