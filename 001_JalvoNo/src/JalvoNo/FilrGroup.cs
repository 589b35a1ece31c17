/*
 * Represents a group and converts it to and from JSON. Writing goes through a plain FilrGroupBase
 * copy, so the output holds only id, title, name and entity_type. Reading uses the FilrGroup
 * contract, so email_address is parsed, and GetFilrGroup then carries it over into the returned
 * group.
 */
using System.Linq;
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;

namespace JalvoNo
{
    [System.Runtime.Serialization.DataContract]
    public class FilrGroup : FilrGroupBase
    {
        public FilrGroup()
        {

        }

        [System.Runtime.Serialization.DataMember(Name = "email_address")]
        public string Email { get; set; }

        /// <summary>
        /// A null group makes GetFilrGroupBase throw; the exception is caught, so the result is an
        /// empty string.
        /// </summary>
        public static string ConvertFromFilrGroupToJson(FilrGroup group)
        {
            string ret = string.Empty;

            try
            {
                FilrGroupBase group2 = group.GetFilrGroupBase();

                using (MemoryStream ms = new MemoryStream())
                {
                    // The serializer is built for FilrGroupBase and is given an exact
                    // FilrGroupBase; passing the FilrGroup itself would make the serializer reject
                    // an unexpected derived type.
                    DataContractJsonSerializer serilizer = new DataContractJsonSerializer(typeof(FilrGroupBase));

                    serilizer.WriteObject(ms, group2);

                    ret = Encoding.UTF8.GetString(ms.ToArray());


                }

            }
            catch
            {
            }

            return ret;
        }

        public static FilrGroup ConvertFromJsonToFilrGroup(string json)
        {
            try
            {
                DataContractJsonSerializer proJsonSerializer = new DataContractJsonSerializer(typeof(FilrGroup));

                byte[] jsonbuffer = Encoding.Unicode.GetBytes(json);

                using (MemoryStream ms = new MemoryStream(jsonbuffer))
                {

                    // The parsed object is a FilrGroup typed as its base, and GetFilrGroup copies
                    // it into a fresh group. A null read result throws inside GetFilrGroup and
                    // ends in the null return below.
                    return GetFilrGroup(proJsonSerializer.ReadObject(ms) as FilrGroupBase);

                }
            }
            catch
            {
            }
            return null;

        }

        private FilrGroupBase GetFilrGroupBase()
        {
            FilrGroupBase groupBase = new FilrGroupBase();

            groupBase.EntityType = EntityType;
            groupBase.ID = ID;
            groupBase.Name = Name;
            groupBase.Title = Title;

            return groupBase;
        }

        private static FilrGroup GetFilrGroup(FilrGroupBase groupBase)
        {
            FilrGroup group = new FilrGroup();

            group.EntityType = groupBase.EntityType;
            group.ID = groupBase.ID;
            group.Name = groupBase.Name;
            group.Title = groupBase.Title;
            // A missing email_address reads as null and is turned into an empty string here.
            group.Email = (groupBase as FilrGroup).Email ?? "";
           
            return group;
        }
    }
}
