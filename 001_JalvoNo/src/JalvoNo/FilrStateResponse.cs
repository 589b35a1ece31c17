/*
 * Models a reply in which a result string sits beside a data object holding a state name, a key
 * and a local-changes flag. The reply is parsed from JSON with DataContractJsonSerializer.
 */
using System.Text;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    public class FilrStateResponse
    {
        [DataMember(Name = "data")]
        public StateInfo stateInfo;

        [DataMember(Name = "result")]
        public string result;

        /// <summary>
        /// Nested so that its members bind to the keys inside the data object. The outer stateInfo
        /// stays null when data is missing from the JSON.
        /// </summary>
        [DataContract]
        public class StateInfo
        {
            [DataMember(Name = "local_changes")]
            public bool localchanges;

            [DataMember(Name = "state")]
            public string state;

            [DataMember(Name = "key")]
            public string key;
        }

        public static FilrStateResponse ConvertToFilrStateResponse(string json)
        {
            FilrStateResponse rsp = new FilrStateResponse();
            try
            {
                System.Runtime.Serialization.Json.DataContractJsonSerializer dc = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(FilrStateResponse));

                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(json)))
                {
                    rsp = dc.ReadObject(stream) as FilrStateResponse;
                }
            }
            catch { }
            // Null or malformed input returns a blank response with null members rather than
            // throwing.
            return rsp;
        }
    }
}
