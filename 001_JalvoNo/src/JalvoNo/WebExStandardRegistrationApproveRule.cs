/*
 * Describes an approval rule tied to a question, with condition, value and result strings and a
 * case flag. It has the same members as WebExRulesObject, except that it adds Question and has no
 * Order.
 */
using System;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    [Serializable]
    public class WebExStandardRegistrationApproveRule
    {
        public WebExStandardRegistrationApproveRule()
        {

        }

        [DataMember(Name = @"question", EmitDefaultValue = false)]
        public string Question { get; set; }

        [DataMember(Name = @"condition", EmitDefaultValue = false)]
        public string Condition { get; set; }

        [DataMember(Name = @"value", EmitDefaultValue = false)]
        public string Value { get; set; }

        [DataMember(Name = @"result", EmitDefaultValue = false)]
        public string Result { get; set; }

        /// <summary>
        /// False is omitted, so a receiver sees no matchCase key rather than false.
        /// </summary>
        [DataMember(Name = @"matchCase", EmitDefaultValue = false)]
        public bool MatchCase { get; set; }
    }
}
