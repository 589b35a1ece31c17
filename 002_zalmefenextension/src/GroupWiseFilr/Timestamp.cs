/*
 * Holds a date together with a name and a title: the constructor stores the three values
 * unchecked, and read-only properties return them exactly as given, with no conversion or
 * validation of any kind.
 */
using System;
using System.Web.Services.Protocols;

namespace GroupWiseFilr
{
    public class Timestamp : ITimestamp
    {
        protected DateTime m_Date;
        protected string m_Name;
        protected string m_Title;

        public Timestamp(DateTime date, string name, string title)
        {
            m_Date = date;
            m_Name = name;
            m_Title = title;
        }

        public DateTime Date
        {
            get
            {
                return m_Date;
            }
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
        }

        public string Title
        {
            get
            {
                return m_Title;
            }
        }
    }
}
