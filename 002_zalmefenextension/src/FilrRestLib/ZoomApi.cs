using JalvoNo;

namespace FilrRestLib
{
    //**************************************************************************
    // WebServiceClient: the Zoom API, relative to the url given to initializeClient
    //**************************************************************************
    public partial class WebServiceClient
    {
        private static string Occurrence(string occurrenceId)
        {
            return "?occurrence_id=" + Query(occurrenceId);
        }

        public ZoomUser ZoomGetSelf()
        {
            return Read<ZoomUser>(GET("/users/me"));
        }

        public ZoomMeeting ZoomCreateMeeting(ZoomMeetingRequest request)
        {
            return Read<ZoomMeeting>(POST("/users/me/meetings", Write(request)));
        }

        public ZoomMeetingInvitation ZoomGetMeetingInvitation(string id)
        {
            return Read<ZoomMeetingInvitation>(GET("/meetings/" + id + "/invitation"));
        }

        public void ZoomDeleteMeeting(string id)
        {
            Request("DELETE", "/meetings/" + id, null, null);
        }

        public void ZoomDeleteMeeting2(string id, string occurrenceId)
        {
            Request("DELETE", "/meetings/" + id + Occurrence(occurrenceId), null, null);
        }

        public void ZoomUpdateMeetingStatus(string id, ZoomStatusRequest status)
        {
            PUT("/meetings/" + id + "/status", Write(status));
        }

        public ZoomMeeting ZoomGetMeeting(string id)
        {
            return Read<ZoomMeeting>(GET("/meetings/" + id));
        }

        public ZoomMeeting ZoomGetMeeting2(string id, string occurrenceId)
        {
            return Read<ZoomMeeting>(GET("/meetings/" + id + Occurrence(occurrenceId)));
        }

        public void ZoomEditMeeting(string id, ZoomMeetingRequest request)
        {
            Request("PATCH", "/meetings/" + id, System.Text.Encoding.UTF8.GetBytes(Write(request)), "application/json");
        }

        public void ZoomEditMeeting2(string id, string occurrenceId, ZoomMeetingRequest request)
        {
            Request("PATCH", "/meetings/" + id + Occurrence(occurrenceId), System.Text.Encoding.UTF8.GetBytes(Write(request)), "application/json");
        }

        public ZoomUserSettingsMeetings ZoomGetSettings()
        {
            return ZoomGetSettingsForUser("me");
        }

        public ZoomUserSettingsMeetings ZoomGetSettingsForUser(string userId)
        {
            return Read<ZoomUserSettingsMeetings>(GET("/users/" + Query(userId) + "/settings"));
        }

        public ZoomUserSettingsAuthentication ZoomGetAuthenticationSettings()
        {
            return ZoomGetAuthenticationSettingsForUser("me");
        }

        public ZoomUserSettingsAuthentication ZoomGetAuthenticationSettingsForUser(string userId)
        {
            return Read<ZoomUserSettingsAuthentication>(GET("/users/" + Query(userId) + "/settings?option=meeting_authentication"));
        }

        public ZoomUserSchedulers ZoomListUserSchedulers()
        {
            ZoomUserSchedulers schedulers = Read<ZoomUserSchedulers>(GET("/users/me/schedulers")) ?? new ZoomUserSchedulers();
            if (schedulers.Users == null)
                schedulers.Users = new System.Collections.Generic.List<ZoomUserScheduler>();
            return schedulers;
        }
    }
}
