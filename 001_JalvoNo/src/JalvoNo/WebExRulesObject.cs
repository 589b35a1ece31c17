/*
 * Describes one rule as condition, value and result strings plus a case flag and an Int64 order,
 * each omitted from output while null, false or 0, so an Order of 0 is never sent.
 * WebExCustomizedQuestionForCreateMeeting holds one of these under rules.
 */
using System;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    [Serializable]
    public class WebExRulesObject
    {
        public WebExRulesObject()
        {

        }

        [DataMember(Name = @"condition", EmitDefaultValue = false)]
        public string Condition { get; set; }

        [DataMember(Name = @"value", EmitDefaultValue = false)]
        public string Value { get; set; }

        [DataMember(Name = @"result", EmitDefaultValue = false)]
        public string Result { get; set; }

        [DataMember(Name = @"matchCase", EmitDefaultValue = false)]
        public bool MatchCase { get; set; }

        [DataMember(Name = @"order", EmitDefaultValue = false)]
        public Int64 Order { get; set; }

    }
}
