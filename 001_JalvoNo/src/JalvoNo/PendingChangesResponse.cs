/*
 * Parses a JSON reply made of a "result" string and a "data" list of pending change records. Each
 * record is a SyncChangeData holding the action, state, name, attempt count and error text of one
 * change.
 */
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    public class PendingChangesResponse
    {
        [DataMember(Name = "result")]
        public string result;

        [DataMember(Name = "data")]
        public List<SyncChangeData> data { get; set; }

        public static PendingChangesResponse ConvertToPendingChangesResponse(string json)
        {
            // Null, empty and malformed input all return null, so a non-null result always comes
            // from a successful parse.
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            PendingChangesResponse rsp = new PendingChangesResponse();
            try
            {
                System.Runtime.Serialization.Json.DataContractJsonSerializer dc = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(PendingChangesResponse));

                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(json)))
                {
                    rsp = dc.ReadObject(stream) as PendingChangesResponse;
                }
            }
            catch
            {
                rsp = null;
            }
            return rsp;
        }
    }

    /// <summary>
    /// Its field names equal the JSON keys, so each field binds to the key of the same name. The
    /// date stays the raw string and attempts is read as a JSON number.
    /// </summary>
    public class SyncChangeData
    {
        [DataMember(Name = "action")]
        public string action;

        [DataMember(Name = "attempts")]
        public int attempts;

        [DataMember(Name = "date")]
        public string date;

        [DataMember(Name = "error")]
        public string error;

        [DataMember(Name = "id")]
        public string id;

        [DataMember(Name = "name")]
        public string name;

        [DataMember(Name = "orig_name")]
        public string orig_name;

        [DataMember(Name = "state")]
        public string state;

        [DataMember(Name = "type")]
        public string type;
    }
}
