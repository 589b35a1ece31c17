/*
 * Defines one custom question as a data contract, with answer choices as a list of WebExValue and
 * an optional WebExRulesObject. Null, false and zero members are all left out of output.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    [Serializable]
    public class WebExCustomizedQuestionForCreateMeeting
    {
        public WebExCustomizedQuestionForCreateMeeting()
        {

        }

        [DataMember(Name = @"question", EmitDefaultValue = false)]
        public string Question { get; set; }

        [DataMember(Name = @"required", EmitDefaultValue = false)]
        public bool Required { get; set; }

        [DataMember(Name = @"type", EmitDefaultValue = false)]
        public string Type { get; set; }

        /// <summary>
        /// A MaxLength of 0 is the long default and so is never written; only nonzero limits are
        /// sent.
        /// </summary>
        [DataMember(Name = @"maxLength", EmitDefaultValue = false)]
        public long MaxLength { get; set; }

        [DataMember(Name = @"options", EmitDefaultValue = false)]
        public List<WebExValue> Options { get; set; }

        [DataMember(Name = @"rules", EmitDefaultValue = false)]
        public WebExRulesObject Rules { get; set; }
    }
}
