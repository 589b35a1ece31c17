/*
 * Parses one JSON change notification, holding an event name and up to three paths, into public
 * fields bound by their DataMember names.
 */
using System.Text;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    public class FilrBackendChangeNotification
    {
        [DataMember(Name = "event")]
        public string eventType;

        [DataMember(Name = "path")]
        public string filePath;

        [DataMember(Name = "src_path")]
        public string sourcePath;

        [DataMember(Name = "dest_path")]
        public string destinationPath;

        public static FilrBackendChangeNotification ConvertToFilrBackendChangeNotification(string json)
        {
            // Null or empty input returns null before any parsing is tried.
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }

            // This fresh instance is what comes back when the serializer throws, because the empty
            // catch leaves it unchanged. So malformed JSON yields an object with every field null
            // rather than null itself.
            FilrBackendChangeNotification chngNotification = new FilrBackendChangeNotification();
            try
            {
                System.Runtime.Serialization.Json.DataContractJsonSerializer dc = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(FilrBackendChangeNotification));

                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(json)))
                {
                    chngNotification = dc.ReadObject(stream) as FilrBackendChangeNotification;
                }
            }
            catch { }
            return chngNotification;
        }
    }
}
