/*
 * Wraps one string under the key value, omitted while null; question options are lists of these.
 */
using System;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    [Serializable]
    public class WebExValue
    {
        public WebExValue()
        {

        }

        [DataMember(Name = @"value", EmitDefaultValue = false)]
        public string Value { get; set; }

    }
}
