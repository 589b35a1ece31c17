/*
 * Models a sync-status reply: a result string plus a data object of sync state and capability
 * flags, parsed from JSON. Its nested StateInfo shares a name with the one in FilrStateResponse
 * but is a separate type bound to different keys.
 */
using System.Text;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    public class SyncInfo
    {
        [DataMember(Name = "data")]
        public StateInfo stateInfo;

        [DataMember(Name = "result")]
        public string result;

        [DataContract]
        public class StateInfo
        {
            [DataMember(Name = "sync_state")]
            public string sync_state;

            [DataMember(Name = "can_revert")]
            public bool can_revert;

            [DataMember(Name = "can_retry")]
            public bool can_retry;

            [DataMember(Name = "available_offline")]
            public bool available_offline;

            [DataMember(Name = "can_offline")]
            public bool can_offline;

            [DataMember(Name = "can_online_only")]
            public bool can_online_only;

            [DataMember(Name = "has_local_changes")]
            public bool has_local_changes;

            [DataMember(Name = "local")]
            public bool local;

            /// <summary>
            /// The JSON key local_only maps to a field named localOnly. The other fields keep their
            /// key names.
            /// </summary>
            [DataMember(Name = "local_only")]
            public bool localOnly;
        }

        public static SyncInfo ConvertToSyncInfoResponse(string json)
        {
            // Unlike the other parse helpers, null or empty input returns null instead of a blank
            // object, so callers must check for null before reading stateInfo.
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            SyncInfo rsp = new SyncInfo();
            try
            {
                System.Runtime.Serialization.Json.DataContractJsonSerializer dc = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(SyncInfo));

                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(json)))
                {
                    rsp = dc.ReadObject(stream) as SyncInfo;
                }
            }
            catch { }
            // Malformed non-empty input is swallowed and returns the blank SyncInfo, whose
            // stateInfo is null.
            return rsp;
        }
    }
}
