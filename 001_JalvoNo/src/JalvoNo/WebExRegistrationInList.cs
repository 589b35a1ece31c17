/*
 * Holds registration form settings: a flag to auto-accept requests, a require flag for each
 * standard form field, and MaxRegisterNum. All members drop out of output while false or 0, so
 * only the fields marked required and a nonzero MaxRegisterNum are sent.
 */
using System;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    [Serializable]
    public class WebExRegistrationInList
    {
        public WebExRegistrationInList()
        {

        }

        /// <summary>
        /// False is omitted, so leaving this unset and setting it to false produce the same output.
        /// </summary>
        [DataMember(Name = @"autoAcceptRequest", EmitDefaultValue = false)]
        public bool AutoAcceptRequest { get; set; }

        [DataMember(Name = @"requireFirstName", EmitDefaultValue = false)]
        public bool RequireFirstName { get; set; }

        [DataMember(Name = @"requireLastName", EmitDefaultValue = false)]
        public bool RequireLastName { get; set; }

        [DataMember(Name = @"requireEmail", EmitDefaultValue = false)]
        public bool RequireEmail { get; set; }

        [DataMember(Name = @"requireJobTitle", EmitDefaultValue = false)]
        public bool RequireJobTitle { get; set; }

        [DataMember(Name = @"requireCompanyName", EmitDefaultValue = false)]
        public bool RequireCompanyName { get; set; }

        [DataMember(Name = @"requireAddress1", EmitDefaultValue = false)]
        public bool RequireAddress1 { get; set; }

        [DataMember(Name = @"requireAddress2", EmitDefaultValue = false)]
        public bool RequireAddress2 { get; set; }

        [DataMember(Name = @"requireCity", EmitDefaultValue = false)]
        public bool RequireCity { get; set; }

        [DataMember(Name = @"requireState", EmitDefaultValue = false)]
        public bool RequireState { get; set; }

        [DataMember(Name = @"requireZipCode", EmitDefaultValue = false)]
        public bool RequireZipCode { get; set; }

        [DataMember(Name = @"requireCountryRegion", EmitDefaultValue = false)]
        public bool RequireCountryRegion { get; set; }

        [DataMember(Name = @"requireWorkPhone", EmitDefaultValue = false)]
        public bool RequireWorkPhone { get; set; }

        [DataMember(Name = @"requireFax", EmitDefaultValue = false)]
        public bool RequireFax { get; set; }

        /// <summary>
        /// A long whose default 0 is never written, so an unset value and 0 serialize the same,
        /// while 500 would appear as maxRegisterNum 500.
        /// </summary>
        [DataMember(Name = @"maxRegisterNum", EmitDefaultValue = false)]
        public long MaxRegisterNum { get; set; }

    }
}
