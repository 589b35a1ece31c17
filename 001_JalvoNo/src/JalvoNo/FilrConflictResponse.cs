/*
 * Parses a JSON reply carrying "result" and "error" strings into public fields.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    public class FilrConflictResponse
    {
        [DataMember(Name = "result")]
        public string result;

        [DataMember(Name = "error")]
        public string error;

        public static FilrConflictResponse ConvertToFilrConflictResponse(string json)
        {
            // Null or empty input gives null. Malformed JSON instead gives the empty instance
            // created below, with both fields null, because the catch leaves rsp as it was.
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }

            FilrConflictResponse rsp = new FilrConflictResponse();

            try
            {
                System.Runtime.Serialization.Json.DataContractJsonSerializer dc = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(FilrConflictResponse));

                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(json)))
                {
                    rsp = dc.ReadObject(stream) as FilrConflictResponse;
                }
            }
            catch (Exception)
            {
            }

            return rsp;
        }
    }
}
