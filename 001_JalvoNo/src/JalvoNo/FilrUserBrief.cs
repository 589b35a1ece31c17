/*
 * Adds email_address to the base user contract; FilrUser inherits it, though FilrUser's converters
 * read and write only the base members.
 */
using System;
using System.Runtime.Serialization.Json;

namespace JalvoNo
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class FilrUserBrief : FilrUserBriefBase
    {
        public FilrUserBrief()
        {
            
        }

        [System.Runtime.Serialization.DataMember(Name = "email_address")]
        public string Email { get; set; }
    }
}
