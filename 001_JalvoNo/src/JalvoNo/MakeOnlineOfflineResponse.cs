/*
 * Parses a JSON reply carrying "result" and "error" strings into public fields.
 */
using System.Text;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    public class MakeOnlineOfflineResponse
    {
        /// <summary>
        /// Both fields stay null when their keys are missing.
        /// </summary>
        [DataMember(Name = "result")]
        public string result;

        [DataMember(Name = "error")]
        public string error;

        public static MakeOnlineOfflineResponse ConvertToMakeOnlineOfflineResponse(string json)
        {
            // Null or empty input returns null at once. Unlike FilrConflictResponse, malformed
            // JSON here also returns null, because the catch clears rsp.
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }

            MakeOnlineOfflineResponse rsp = new MakeOnlineOfflineResponse();

            try
            {
                System.Runtime.Serialization.Json.DataContractJsonSerializer dc = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(MakeOnlineOfflineResponse));

                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(json)))
                {
                    rsp = dc.ReadObject(stream) as MakeOnlineOfflineResponse;
                }
            }
            catch { rsp = null; }

            return rsp;
        }
    }
}
