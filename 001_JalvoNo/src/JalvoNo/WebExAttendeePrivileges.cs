/*
 * Carries a set of attendee permission flags as a data contract, and each bool property is bound
 * to the lowerCamelCase key in its DataMember name. Every member has EmitDefaultValue false, so
 * only flags set to true appear in serialized output, and a flag missing from input stays false.
 */
using System;
using System.Runtime.Serialization;

namespace JalvoNo
{
    /// <summary>
    /// Only members marked DataMember take part in data-contract serialization; Serializable also
    /// opts the type into runtime serialization of its fields.
    /// </summary>
    [DataContract]
    [Serializable]
    public class WebExAttendeePrivileges
    {
        /// <summary>
        /// Leaves every flag false, and since every member drops its default, a new instance
        /// serializes to an empty object.
        /// </summary>
        public WebExAttendeePrivileges()
        {

        }

        /// <summary>
        /// The Name string is the key written and read, not the property name, so renaming the
        /// property keeps the wire format while editing the string changes it.
        /// </summary>
        [DataMember(Name = @"enabledShareContent", EmitDefaultValue = false)]
        public bool EnabledShareContent { get; set; }

        [DataMember(Name = @"enabledSaveDocument", EmitDefaultValue = false)]
        public bool EnabledSaveDocument { get; set; }

        [DataMember(Name = @"enabledPrintDocument", EmitDefaultValue = false)]
        public bool EnabledPrintDocument { get; set; }

        [DataMember(Name = @"enabledAnnotate", EmitDefaultValue = false)]
        public bool EnabledAnnotate { get; set; }

        [DataMember(Name = @"enabledViewParticipantList", EmitDefaultValue = false)]
        public bool EnabledViewParticipantList { get; set; }

        [DataMember(Name = @"enabledViewThumbnails", EmitDefaultValue = false)]
        public bool EnabledViewThumbnails { get; set; }

        [DataMember(Name = @"enabledRemoteControl", EmitDefaultValue = false)]
        public bool EnabledRemoteControl { get; set; }

        [DataMember(Name = @"enabledViewAnyDocument", EmitDefaultValue = false)]
        public bool EnabledViewAnyDocument { get; set; }

        [DataMember(Name = @"enabledViewAnyPage", EmitDefaultValue = false)]
        public bool EnabledViewAnyPage { get; set; }

        [DataMember(Name = @"enabledContactOperatorPrivately", EmitDefaultValue = false)]
        public bool EnabledContactOperatorPrivately { get; set; }

        [DataMember(Name = @"enabledChatHost", EmitDefaultValue = false)]
        public bool EnabledChatHost { get; set; }

        [DataMember(Name = @"enabledChatPresenter", EmitDefaultValue = false)]
        public bool EnabledChatPresenter { get; set; }

        [DataMember(Name = @"enabledChatOtherParticipants", EmitDefaultValue = false)]
        public bool EnabledChatOtherParticipants { get; set; }

    }
}
