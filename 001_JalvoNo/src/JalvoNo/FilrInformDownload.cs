/*
 * Carries one file's id, data, md5 and path under those JSON keys. It turns an instance into a
 * JSON string by writing it to a memory stream and reading the text back.
 */
using System;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [Serializable]
    [DataContract]
    public class FilrInformDownload
    {
        [DataMember(Name = "id")]
        public string fileid { get; set; }
        
        [DataMember(Name = "data")]
        public string filedata { get; set; }
        
        [DataMember(Name = "md5")]
        public string filemd5 { get; set; }
        
        [DataMember(Name = "path")]
        public string filepath { get; set; }

        public static string ConvertFromFilrInformDownload(FilrInformDownload informDownloadObject)
        {
            string json = string.Empty;
            try
            {
                if (informDownloadObject == null)
                {
                    // A null object yields an empty string, not the JSON literal null.
                    return json;
                }
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    System.Runtime.Serialization.Json.DataContractJsonSerializer ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(FilrInformDownload));
                    ser.WriteObject(stream, informDownloadObject);

                    // WriteObject leaves the stream positioned at its end. Without rewinding,
                    // ReadToEnd would return an empty string.
                    stream.Position = 0;
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(stream))
                    {
                        json = sr.ReadToEnd();
                    }
                }
            }
            catch { }

            // Any serialization failure is swallowed and also yields an empty string.
            return json;
        }
    }
}
