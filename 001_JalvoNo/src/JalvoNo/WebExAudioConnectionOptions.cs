/*
 * Holds the audio settings for a meeting as a data contract: two free-form strings and six flags.
 * Most members are dropped from output while null or false, but the last two flags are always
 * written so that an explicit false reaches the receiver.
 */
using System;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    [Serializable]
    public class WebExAudioConnectionOptions
    {
        public WebExAudioConnectionOptions()
        {

        }

        [DataMember(Name = @"audioConnectionType", EmitDefaultValue = false)]
        public string AudioConnectionType { get; set; }

        [DataMember(Name = @"enabledTollFreeCallIn", EmitDefaultValue = false)]
        public bool EnabledTollFreeCallIn { get; set; }

        [DataMember(Name = @"enabledGlobalCallIn", EmitDefaultValue = false)]
        public bool EnabledGlobalCallIn { get; set; }

        [DataMember(Name = @"enabledAudienceCallBack", EmitDefaultValue = false)]
        public bool EnabledAudienceCallBack { get; set; }

        [DataMember(Name = @"entryAndExitTone", EmitDefaultValue = false)]
        public string EntryAndExitTone { get; set; }

        [DataMember(Name = @"allowHostToUnmuteParticipants", EmitDefaultValue = false)]
        public bool AllowHostToUnmuteParticipants { get; set; }

        /// <summary>
        /// EmitDefaultValue true here, unlike the members above, makes false serialize as false
        /// instead of being left out.
        /// </summary>
        [DataMember(Name = @"allowAttendeeToUnmuteSelf", EmitDefaultValue = true)]
        public bool AllowAttendeeToUnmuteSelf { get; set; }

        [DataMember(Name = @"muteAttendeeUponEntry", EmitDefaultValue = true)]
        public bool MuteAttendeeUponEntry { get; set; }

    }
}
