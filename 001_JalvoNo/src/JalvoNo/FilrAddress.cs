/*
 * Wraps either a user brief or a group so callers can read ID, entity type and email without
 * checking which one it holds. Each getter prefers _user and falls back to _group.
 */
using System;

namespace JalvoNo
{
    public class FilrAddress
    {
        public FilrUserBrief _user;
        public FilrGroup _group;

        public FilrAddress() { }

        public string ID
        {
            get
            {
                // _user wins when both are set. If neither is set, the _group access throws
                // NullReferenceException, so one of the two must be assigned before any getter is
                // read.
                if (_user != null)
                {
                    return _user.ID;
                }
                else
                {
                    return _group.ID;
                }
            }
        }

        public string Type
        {
            get
            {
                if (_user != null)
                {
                    return _user.EntityType;
                }
                else
                {
                    return _group.EntityType;
                }
            }
        }

        public string Email
        {
            get
            {
                if (_user != null)
                {
                    return _user.Email;
                }
                else
                {
                    return _group.Email;
                }
            }
        }
    }
}
