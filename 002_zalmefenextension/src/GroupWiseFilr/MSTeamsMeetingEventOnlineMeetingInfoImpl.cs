/*
 * Exposes online meeting details to COM. Most properties forward to the base. Phones converts
 * between the base's plain phone list and a list wrapper, and TollFreeNumbers hands out the base
 * list itself.
 */
using JalvoNo;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace GroupWiseFilr
{
    [ComVisible(true)]
    public class MSTeamsMeetingEventOnlineMeetingInfoImpl: MSTeamsMeetingEventOnlineMeetingInfo, IMSTeamsMeetingEventOnlineMeetingInfo
    {
        public MSTeamsMeetingEventOnlineMeetingInfoImpl() : base() 
        {

        }
        public string ConferenceId { get => base.ConferenceId; set => base.ConferenceId = value; }
        public string JoinUrl { get => base.JoinUrl; set => base.JoinUrl = value; }
        /// <summary>
        /// Each get builds a new wrapper from the base list, so adding to the returned wrapper does
        /// not change the meeting. To change it, assign the wrapper back: the setter stores the
        /// list built by the wrapper's Get().
        /// </summary>
        public ListMSTeamsMeetingEventOnlineMeetingPhoneClass Phones {
            get
            {
                ListMSTeamsMeetingEventOnlineMeetingPhoneClass retVal = new ListMSTeamsMeetingEventOnlineMeetingPhoneClass();
                retVal.Set(base.Phones);

                return retVal;
            }
            set
            {
                base.Phones = value.Get();
            }
        }
        public string QuickDial { get => base.QuickDial; set => base.QuickDial = value; }
        public List<string> TollFreeNumbers { get => base.TollFreeNumbers; set => base.TollFreeNumbers = value; }
        public string TollNumber { get => base.TollNumber; set=> base.TollNumber = value; }
    }
}
