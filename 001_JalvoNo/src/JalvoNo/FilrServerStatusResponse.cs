/*
 * Parses a server status reply whose "data" object holds a state and a reason. The nested object
 * exposes isOnline as a check derived from the state.
 */
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    public class FilrServerStatusResponse
    {
        [DataMember(Name = "data")]
        public ServerStatus status;

        [DataMember(Name = "result")]
        public string result;

        [DataContract]
        public class ServerStatus
        {
            [DataMember(Name = "state")]
            public string state;

            [DataMember(Name = "reason")]
            public string reason;

            /// <summary>
            /// True only for the exact, case-sensitive text "ONLINE"; null, empty, "online" or any
            /// other state gives false. It has no DataMember, so it is never read from or written
            /// to JSON.
            /// </summary>
            public bool isOnline
            {
                get
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(state) && state == "ONLINE")
                        {
                            return true;
                        }
                    }
                    catch
                    {
                    }
                    return false;
                }
            }
        }

        public static FilrServerStatusResponse ConvertToFileInfoResponse(string json)
        {
            // Even null input lands here: GetBytes throws and the empty catch keeps this instance.
            // The caller then gets an object whose status is null, so status must be checked
            // before isOnline.
            FilrServerStatusResponse rsp = new FilrServerStatusResponse();
            try
            {
                System.Runtime.Serialization.Json.DataContractJsonSerializer dc = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(FilrServerStatusResponse));

                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(json)))
                {
                    rsp = dc.ReadObject(stream) as FilrServerStatusResponse;
                }
            }
            catch { }
            return rsp;
        }
    }
}
