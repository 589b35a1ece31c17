/*
 * Data contract classes for a calendar JSON object and for a list of them wrapped under a value
 * key. Each property is bound to its camelCase JSON key through DataMember with Name, so renaming
 * a property does not change the wire format. EmitDefaultValue set to false drops nulls and false
 * values when writing, so absent and default members look the same.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;


namespace JalvoNo {
    /// <summary>
    /// With DataContract, only members marked DataMember take part in serialization; an unmarked
    /// property added later is ignored.
    /// </summary>
    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class MSTeamsCalendar {

        /// <summary>
        /// A missing key leaves this list null, not empty.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "allowedOnlineMeetingProviders", EmitDefaultValue = false)]
        public System.Collections.Generic.List<string> AllowedOnlineMeetingProviders { get; set; }

        /// <summary>
        /// False is omitted on write and a missing key reads back as false, so absent and false
        /// cannot be told apart; the same holds for every bool here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "canEdit", EmitDefaultValue = false)]
        public bool CanEdit { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "canShare", EmitDefaultValue = false)]
        public bool CanShare { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "canViewPrivateItems", EmitDefaultValue = false)]
        public bool CanViewPrivateItems { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "changeKey", EmitDefaultValue = false)]
        public string ChangeKey { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "color", EmitDefaultValue = false)]
        public string Color { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "defaultOnlineMeetingProvider", EmitDefaultValue = false)]
        public string DefaultOnlineMeetingProvider { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "hexColor", EmitDefaultValue = false)]
        public string HexColor { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "id", EmitDefaultValue = false)]
        public string Id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "isDefaultCalendar", EmitDefaultValue = false)]
        public bool IsDefaultCalendar { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "isRemovable", EmitDefaultValue = false)]
        public bool IsRemovable { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "isTallyingResponses", EmitDefaultValue = false)]
        public bool IsTallyingResponses { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "name", EmitDefaultValue = false)]
        public string Name { get; set; }

        /// <summary>
        /// The nested owner object is read with its own type's contract.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "owner", EmitDefaultValue = false)]
        public MSTeamsMeetingEventAttendeeNameAddress Owner { get; set; }

    }


    /// <summary>
    /// For JSON such as {"value":[{"id":"a"},{"id":"b"}]}, Value ends up holding two calendars with
    /// Id "a" and "b".
    /// </summary>
    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class MSTeamsCalendars {

        /// <summary>
        /// Stays null when the value key is absent, so iterating it needs a null check.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "value", EmitDefaultValue = false)]
        public System.Collections.Generic.List<MSTeamsCalendar> Value { get; set; }

    }
}
