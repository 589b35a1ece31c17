/*
 * Exposes the start and end of a recurrence range to COM as time wrappers stored in the base
 * range.
 */
using JalvoNo;
using System.Runtime.InteropServices;

namespace GroupWiseFilr
{
    [ComVisible(true)]
    public class MSTeamsMeetingEventRecurrenceRangeImpl : MSTeamsMeetingEventRecurrenceRange, IMSTeamsMeetingEventRecurrenceRange
    {
        public MSTeamsMeetingEventRecurrenceRangeImpl() : base()
        {

        }

        /// <summary>
        /// Reading returns a new copy of the stored date. Assigning stores the caller's object
        /// itself, so later changes to that object still show through this range, while changes to
        /// a copy read from it do not.
        /// </summary>
        public MSTeamsMeetingEventTimeImpl StartDate {
            get
            {
                MSTeamsMeetingEventTimeImpl retVal = new MSTeamsMeetingEventTimeImpl();
                retVal.DateTime = base.StartDate.DateTime;
                retVal.TimeZone = base.StartDate.TimeZone;

                return retVal;
            }
            set
            {
                base.StartDate = value;
            }
        }
        /// <summary>
        /// Follows the same rule as StartDate: each get returns a copy, and each set keeps the
        /// caller's object.
        /// </summary>
        public MSTeamsMeetingEventTimeImpl EndDate
        {
            get
            {
                MSTeamsMeetingEventTimeImpl retVal = new MSTeamsMeetingEventTimeImpl();
                retVal.DateTime = base.EndDate.DateTime;
                retVal.TimeZone = base.EndDate.TimeZone;

                return retVal;
            }
            set
            {
                base.EndDate = value;
            }
        }
    }
}
