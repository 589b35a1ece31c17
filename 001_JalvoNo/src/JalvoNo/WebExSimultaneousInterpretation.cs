/*
 * Pairs an on/off flag with a list of interpreter entries, and WebExMeeting nests it under
 * simultaneousInterpretation. An Enabled of false and a null list are both left out of output.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    [Serializable]
    public class WebExSimultaneousInterpretation
    {
        public WebExSimultaneousInterpretation()
        {

        }

        [DataMember(Name = @"enabled", EmitDefaultValue = false)]
        public bool Enabled { get; set; }

        [DataMember(Name = @"interpreters", EmitDefaultValue = false)]
        public List<WebExInterpreterObjectForSimultaneousInterpretationOfCreateOrUpdateMeeting> Interpreters { get; set; }

    }
}
