/*
 * Describes one interpreter entry with two language codes, an email, a display name and an id, all
 * strings omitted from output while null. WebExSimultaneousInterpretation holds a list of these
 * under its interpreters key.
 */
using System;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    [Serializable]
    public class WebExInterpreterObjectForSimultaneousInterpretationOfCreateOrUpdateMeeting
    {
        public WebExInterpreterObjectForSimultaneousInterpretationOfCreateOrUpdateMeeting()
        {

        }

        [DataMember(Name = @"languageCode1", EmitDefaultValue = false)]
        public string LanguageCode1 { get; set; }

        [DataMember(Name = @"languageCode2", EmitDefaultValue = false)]
        public string LanguageCode2 { get; set; }

        [DataMember(Name = @"email", EmitDefaultValue = false)]
        public string Email { get; set; }

        [DataMember(Name = @"displayName", EmitDefaultValue = false)]
        public string DisplayName { get; set; }

        /// <summary>
        /// Unset on a new instance, so the key is absent from output until a value is assigned.
        /// </summary>
        [DataMember(Name = @"id", EmitDefaultValue = false)]
        public string Id { get; set; }

    }
}
