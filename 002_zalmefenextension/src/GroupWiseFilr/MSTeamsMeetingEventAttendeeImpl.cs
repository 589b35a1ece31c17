/*
 * Presents a meeting attendee to COM through interface-typed properties while its data stays in
 * the base attendee type. The email-address and status properties copy in both directions: the
 * getters build new wrapper objects from the base values, and the setters replace the base objects
 * with new ones filled from the given values. Type and ProposedNewTime forward straight to the
 * base.
 */
using JalvoNo;
using System.Runtime.InteropServices;

namespace GroupWiseFilr
{
    [ComVisible(true)]
    public class MSTeamsMeetingEventAttendeeImpl: MSTeamsMeetingEventAttendee, IMSTeamsMeetingEventAttendee
    {
        public MSTeamsMeetingEventAttendeeImpl() : base()
        {
        }

        /// <summary>
        /// The getter returns a new copy on every read, so setting Address on the result leaves the
        /// stored address unchanged; assign a whole object through the setter to change it.
        /// </summary>
        public IMSTeamsMeetingEventAttendeeNameAddress EmailAddress
        {
            get
            {
                MSTeamsMeetingEventAttendeeNameAddressImpl retVal = new MSTeamsMeetingEventAttendeeNameAddressImpl();
                retVal.Address = base.EmailAddress.Address;
                retVal.DisplayName = base.EmailAddress.DisplayName;

                return retVal;
            }
            set
            {
                base.EmailAddress = new MSTeamsMeetingEventAttendeeNameAddress();
                base.EmailAddress.Address = value.Address;
                base.EmailAddress.DisplayName = value.DisplayName;
            }
        }
        public string Type { get => base.Type;
            set => base.Type = value;
        }
        /// <summary>
        /// Changes the base name/address object in place rather than replacing it as the
        /// EmailAddress setter does.
        /// </summary>
        public void SetEmailAddressDisplayName(string Email, string DisplayName)
        {
            base.EmailAddress.Address = Email;
            base.EmailAddress.DisplayName = DisplayName;
        }

        public MSTeamsMeetingEventTimeSlot ProposedNewTime { get => base.ProposedNewTime; set => base.ProposedNewTime = value;  }
        /// <summary>
        /// Follows the same rule as EmailAddress: each get returns a copy, and each set replaces
        /// the base object.
        /// </summary>
        public IMSTeamsMeetingEventResponseStatus Status {
            get
            {
                MSTeamsMeetingEventResponseStatusImpl retVal = new MSTeamsMeetingEventResponseStatusImpl();
                retVal.Response = base.Status.Response;
                retVal.Time = base.Status.Time;

                return retVal;
            }
            set
            {
                base.Status = new MSTeamsMeetingEventResponseStatus();
                base.Status.Response = value.Response;
                base.Status.Time = value.Time;
            }
        }
    }
}
