/*
 * Two data contracts with no members, serialized as empty objects.
 */
using System.Runtime.Serialization;


namespace JalvoNo
{
    [DataContract]
    public class TeamWorksMemberBrief
    {
    }


    [DataContract]
    public class TeamWorksAttachment
    {
    }
}
