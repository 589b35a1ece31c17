/*
 * Models a JSON link with rel and href keys; the empty-string defaults apply only when built in
 * code, since the data contract serializer skips constructors.
 */
namespace JalvoNo
{
    [System.Runtime.Serialization.DataContract]
    public class FilrEmailLink
    {
        public FilrEmailLink()
        {
            Rel = string.Empty;
            Href = string.Empty;
        }
        [System.Runtime.Serialization.DataMember(Name = "rel")]
        public string Rel { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "href")]
        public string Href { get; set; }
    }
}
