/*
 * Exposes an attendee's email address and display name to COM; both properties read and write the
 * base members, so the object and its base view share one state.
 */
using JalvoNo;
using System.Runtime.InteropServices;

namespace GroupWiseFilr
{
    [ComVisible(true)]
    public class MSTeamsMeetingEventAttendeeNameAddressImpl: MSTeamsMeetingEventAttendeeNameAddress, IMSTeamsMeetingEventAttendeeNameAddress
    {
        public MSTeamsMeetingEventAttendeeNameAddressImpl() : base()
        {

        }

        public string Address { get => base.Address; set => base.Address = value; }
        public string DisplayName { get => base.DisplayName; set => base.DisplayName = value; }
    }
}
