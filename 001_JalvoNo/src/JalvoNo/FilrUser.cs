/*
 * Represents a full user and converts it to and from JSON through the FilrUserBriefBase contract
 * in both directions. GetFilrUserBriefBase copies selected members into a base object for writing.
 * GetFilrUser copies a parsed base object back into a new FilrUser and sets Email to an empty
 * string, because the base contract has no email_address member. Reference members such as Links,
 * Creation, WorkSpace and avatar are shared between the two objects rather than duplicated.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;

namespace JalvoNo
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class FilrUser : FilrUserBrief
    {
        public FilrUser()
        {
            
        }

        /// <summary>
        /// Returns UTF-8 JSON of the base copy, or an empty string when the user is null or
        /// serialization throws; only the members copied by GetFilrUserBriefBase carry values.
        /// </summary>
        public static string ConvertFromFilrUserToJson(FilrUser user)
        {
            string ret = string.Empty;

            try
            {
                FilrUserBriefBase user2 = user.GetFilrUserBriefBase();
             
                using (MemoryStream ms = new MemoryStream())
                {
                    // The serializer is typed to the base class and fed an exact base instance, so
                    // it does not reject FilrUser as an unknown derived type.
                    DataContractJsonSerializer serilizer = new DataContractJsonSerializer(typeof(FilrUserBriefBase));

                    serilizer.WriteObject(ms, user2);

                    ret = Encoding.UTF8.GetString(ms.ToArray());

                }

            }
            catch 
            { 
              
            }
          
            return ret;
        }

        /// <summary>
        /// Parses with the base contract, so an email_address key in the input is ignored and Email
        /// is always empty on the result; returns null when reading throws or yields no object.
        /// </summary>
        public static FilrUser ConvertFromJsonToFilrUser(string json)
        {
            FilrUser user = null;

            try
            {
                user = new FilrUser();

                DataContractJsonSerializer proJsonSerializer = new DataContractJsonSerializer(typeof(FilrUserBriefBase));
           
                byte[] jsonbuffer = Encoding.Unicode.GetBytes(json);

                using (MemoryStream ms = new MemoryStream(jsonbuffer))
                {
                         
                    user = GetFilrUser(proJsonSerializer.ReadObject(ms) as FilrUserBriefBase);
               
                }
            }
            catch
            {
                user = null;
            }
            return user;
          
        }

        /// <summary>
        /// no Email because i named it differently for FilrUserBrief than the JSON string
        /// 
        /// </summary>
        /// <returns></returns>
        private FilrUserBriefBase GetFilrUserBriefBase()
        {
            FilrUserBriefBase newUserBriefBase = new FilrUserBriefBase();

            newUserBriefBase.avatar = avatar;
            newUserBriefBase.Creation = Creation;
            newUserBriefBase.EntityType = EntityType;
            newUserBriefBase.FirstName = FirstName;
            newUserBriefBase.HREF = HREF;
            newUserBriefBase.ID = ID;
            newUserBriefBase.LastName = LastName;
            newUserBriefBase.Links = Links;
            newUserBriefBase.MiddleName = MiddleName;
            newUserBriefBase.Phone = Phone;
         
            newUserBriefBase.WorkSpace = WorkSpace;
            newUserBriefBase.Title = Title;
            newUserBriefBase.EntityType = EntityType;
            newUserBriefBase.EmailPluginConfig = EmailPluginConfig;

            return newUserBriefBase;
        }

        /// <summary>
        /// A null input throws NullReferenceException here; ConvertFromJsonToFilrUser relies on its
        /// catch to turn that into a null result.
        /// </summary>
        private static FilrUser GetFilrUser(FilrUserBriefBase userBriefBase)
        {
            FilrUser newUser = new FilrUser();

            newUser.avatar = userBriefBase.avatar;
            newUser.Creation = userBriefBase.Creation;
            newUser.EntityType = userBriefBase.EntityType;
            newUser.FirstName = userBriefBase.FirstName;
            newUser.HREF = userBriefBase.HREF;
            newUser.ID = userBriefBase.ID;
            newUser.LastName = userBriefBase.LastName;
            newUser.Links = userBriefBase.Links;
            newUser.MiddleName = userBriefBase.MiddleName;
            newUser.Phone = userBriefBase.Phone;
            
            newUser.WorkSpace = userBriefBase.WorkSpace;
            newUser.Title = userBriefBase.Title;
            newUser.DiskSpaceQuota = userBriefBase.DiskSpaceQuota;
            newUser.DiskSpaceUsed = userBriefBase.DiskSpaceUsed;
            newUser.Email = "";
            newUser.EmailPluginConfig = userBriefBase.EmailPluginConfig;

            return newUser;
        }
    }
}
