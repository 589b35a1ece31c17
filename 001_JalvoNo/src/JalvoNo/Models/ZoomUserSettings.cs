/*
 * Defines the nested data-contract types that a settings payload is read into, with no logic,
 * checks or shared state. Within this file, ZoomUserSettingsMeetings and
 * ZoomUserSettingsAuthentication are the only types that no other type contains. Keys such as
 * schedule_meeting or recording fill section classes, and those classes hold smaller objects and
 * string lists. A key missing from the input leaves its member at the default: false, 0 or null.
 * Any nested object may therefore be null.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace JalvoNo
{
	/// <summary>
	/// Password rules reached through ScheduleMeetingObject.MeetingPasswordRequirement; a missing
	/// length reads as 0, so 0 cannot be told apart from an absent key.
	/// </summary>
	[Serializable]
	[DataContract]
	public class MeetingPasswordRequirementSettings
	{
		/// <summary>
		/// The Name value, not the C# property name, is the serialized key, so renaming a property
		/// keeps the format but editing a Name string stops existing payloads from filling that
		/// member.
		/// </summary>
		[DataMember(Name="length")]
		public int					Length { get; set; }
		[DataMember(Name="have_letter")]
		public bool					HaveLetter { get; set; }
		[DataMember(Name="have_number")]
		public bool					HaveNumber { get; set; }
		[DataMember(Name="have_special_character")]
		public bool					HaveSpecialCharacter { get; set; }
		[DataMember(Name="only_allow_numeric")]
		public bool					OnlyAllowNumberic { get; set; }
		[DataMember(Name="have_upper_and_lower_characters")]
		public bool					HaveUpperAndLOwerCharacters { get; set; }
		[DataMember(Name="consecutive_characters_length")]
		public int					ConsecutiveCharactersLength { get; set; }
		[DataMember(Name="weak_enhance_detection")]
		public bool					WeakEnhanceDetection { get; set; }
	}

	/// <summary>
	/// One entry of VirtualBackgroundSettingsObject.Files; Id and Size are strings here, unlike the
	/// long Id of ZoomMeeting, so their payload values are carried as text with no numeric parsing.
	/// </summary>
	[Serializable]
	[DataContract]
	public class FilesObject
	{
		[DataMember(Name="id")]
		public string				Id { get; set; }
		[DataMember(Name="name")]
		public string				Name { get; set; }
		[DataMember(Name="type")]
		public string				Type { get; set; }
		[DataMember(Name="is_default")]
		public bool					IsDefault { get; set; }
		[DataMember(Name="size")]
		public string				Size { get; set; }
	}

	/// <summary>
	/// Reached through InMeetingSettings.VirtualBackgroundSettings and read apart from the plain
	/// VirtualBackground flag on that class, so the flag can be true while this object is null.
	/// </summary>
	[Serializable]
	[DataContract]
	public class VirtualBackgroundSettingsObject
	{
		[DataMember(Name="enable")]
		public bool					Enable { get; set; }
		[DataMember(Name="allow_videos")]
		public bool					AllowVideos { get; set; }
		[DataMember(Name="allow_upload_custom")]
		public bool					AllowUploadCustom { get; set; }
		/// <summary>
		/// Null when files is absent, while an empty array gives an empty list, so callers must
		/// handle both cases.
		/// </summary>
		[DataMember(Name="files")]
		public List<FilesObject>	Files { get; set; }
	}

	/// <summary>
	/// Four independent flags reached through ZoomUserSettingsMeetings.EmailNotification; each one
	/// reads false when its key is missing.
	/// </summary>
	[Serializable]
	[DataContract]
	public class EmailNotificationObject
	{
		[DataMember(Name="jbh_reminder")]
		public bool					JBHReminder { get; set; }
		[DataMember(Name="cancel_meeting_reminder")]
		public bool					CancelMeetingReminder { get; set; }
		[DataMember(Name="alternative_host_reminder")]
		public bool					AlternativeHostReminder { get; set; }
		[DataMember(Name="schedule_for_reminder")]
		public bool					ScheduleForReminder { get; set; }
	}

	/// <summary>
	/// The widest class here: mostly flags, plus four free-form strings, one nested object and one
	/// string list, none of which are checked against allowed values.
	/// </summary>
	[Serializable]
	[DataContract]
	public class InMeetingSettings
	{
		[DataMember(Name="e2e_encryption")]
		public bool					E2EEncryption { get; set; }
		[DataMember(Name="chat")]
		public bool					Chat { get; set; }
		[DataMember(Name="private_chat")]
		public bool					PrivateChat { get; set; }
		[DataMember(Name="auto_saving_chat")]
		public bool					AutoSavingChat { get; set; }
		/// <summary>
		/// Kept as a string rather than an enum, so any value in the payload is accepted unchanged.
		/// </summary>
		[DataMember(Name="entry_exit_chime")]
		public string				EntryExitChime { get; set; }
		[DataMember(Name="record_play_voice")]
		public bool					RecordPlayVoice { get; set; }
		[DataMember(Name="show_meeting_control_toolbar")]
		public bool					ShowMeetingControlToolbar { get; set; }
		[DataMember(Name="feedback")]
		public bool					Feedback { get; set; }
		[DataMember(Name="co_host")]
		public bool					CoHost { get; set; }
		[DataMember(Name="polling")]
		public bool					Polling { get; set; }
		[DataMember(Name="attendee_on_hold")]
		public bool					AttendeeOnHold { get; set; }
		[DataMember(Name="annotation")]
		public bool					Annotation { get; set; }
		[DataMember(Name="remote_control")]
		public bool					RemoteControl { get; set; }
		[DataMember(Name="non_verbal_feedback")]
		public bool					NonVerbalFeedback { get; set; }
		[DataMember(Name="breakout_room")]
		public bool					BreakoutRoom { get; set; }
		[DataMember(Name="remote_support")]
		public bool					RemoteSupport { get; set; }
		[DataMember(Name="closed_caption")]
		public bool					ClosedCaption { get; set; }
		[DataMember(Name="group_hd")]
		public bool					GroupHD { get; set; }
		[DataMember(Name="virtual_background")]
		public bool					VirtualBackground { get; set; }
		[DataMember(Name="virtual_background_settings")]
		public VirtualBackgroundSettingsObject
									VirtualBackgroundSettings { get; set; }
		[DataMember(Name="far_end_camera_control")]
		public bool					FarEndCameraControl { get; set; }
		[DataMember(Name="share_dual_camera")]
		public bool					ShareDualCamera { get; set; }
		[DataMember(Name="waiting_room")]
		public bool					WaitingRoom { get; set; }
		[DataMember(Name="allow_live_streaming")]
		public bool					AllowLiveStreaming { get; set; }
		[DataMember(Name="workplace_by_facebook")]
		public bool					WorkplaceByFacebook { get; set; }
		[DataMember(Name="custom_live_streaming_service")]
		public bool					CustomLiveStreamingService { get; set; }
		[DataMember(Name="custom_service_instructions")]
		public string				CustomServiceInstructions { get; set; }
		/// <summary>
		/// This flag and the DataCenterRegions list are read separately; nothing here keeps the
		/// list empty or null when the flag is false.
		/// </summary>
		[DataMember(Name="custom_data_center_regions")]
		public bool					CustomDataCenterRegions { get; set; }
		[DataMember(Name="data_center_regions")]
		public List<string>			DataCenterRegions { get; set; }
		[DataMember(Name="screen_sharing")]
		public bool					ScreenSharing { get; set; }
		[DataMember(Name="who_can_share_screen")]
		public string				WhoCanShareScreen { get; set; }
		[DataMember(Name="who_can_share_screen_when_someone_is_sharing")]
		public string				WhoCanShareScreenWhenSomeoneIsSharing
									{ get; set; }
		[DataMember(Name="file_transfer")]
		public bool					FileTransfer { get; set; }
		[DataMember(Name="request_permission_to_unmute_participants")]
		public bool					RequestPermissionToUnmuteParticipants
									{ get; set; }
	}

	/// <summary>
	/// Shares its five keys with the first five of MeetingPasswordRequirementSettings but is a
	/// separate type, so a change to one does not carry over to the other.
	/// </summary>
	[Serializable]
	[DataContract]
	public class RecordingPasswordRequirementObject
	{
		[DataMember(Name="length")]
		public int					Length { get; set; }
		[DataMember(Name="have_letter")]
		public bool					HaveLetter { get; set; }
		[DataMember(Name="have_number")]
		public bool					HaveNumber { get; set; }
		[DataMember(Name="have_special_character")]
		public bool					HaveSpecialCharacter { get; set; }
		[DataMember(Name="only_allow_numeric")]
		public bool					OnlyAllowNumberic { get; set; }
	}

	/// <summary>
	/// Pairs an enable flag with a string value that is stored as given and not parsed into
	/// addresses here.
	/// </summary>
	[Serializable]
	[DataContract]
	public class IpAddressAccessControlObject
	{
		[DataMember(Name="enable")]
		public bool					Enable { get; set; }
		[DataMember(Name="ip_address_access_control")]
		public string				IpAddressAccessControl { get; set; }
	}

	/// <summary>
	/// Two string lists reached through TelephonyObject.TelephonyRegions; each is null when its key
	/// is missing.
	/// </summary>
	[Serializable]
	[DataContract]
	public class TelephonyRegionsObject
	{
		[DataMember(Name="allowed_values")]
		public List<string>			AllowedValues { get; set; }
		[DataMember(Name="selection_values")]
		public List<string>			SelectionValues { get; set; }
	}

	[Serializable]
	[DataContract]
	public class TelephonyObject
	{
		[DataMember(Name="third_party_audio")]
		public bool					ThirdPartyAudio { get; set; }
		[DataMember(Name="audio_conference_info")]
		public string				AudioConferenceInfo { get; set; }
		/// <summary>
		/// The same key also appears on TspObject; the two members are filled from different places
		/// in the nesting and are not linked.
		/// </summary>
		[DataMember(Name="show_international_numbers_link")]
		public bool					ShowInternationalNumbersLink
									{ get; set; }
		[DataMember(Name="telephony_regions")]
		public TelephonyRegionsObject
									TelephonyRegions { get; set; }
	}

	/// <summary>
	/// Recording settings, with two nested objects for password rules and access control that are
	/// null when their keys are missing.
	/// </summary>
	[Serializable]
	[DataContract]
	public class RecordingObject
	{
		[DataMember(Name="local_recording")]
		public bool					LocalRecording { get; set; }
		[DataMember(Name="cloud_recording")]
		public bool					CloudRecording { get; set; }
		[DataMember(Name="record_speaker_view")]
		public bool					RecordSpeakerView { get; set; }
		[DataMember(Name="record_gallery_view")]
		public bool					RecordGalleryView { get; set; }
		[DataMember(Name="record_audio_file")]
		public bool					RecordAudioFile { get; set; }
		[DataMember(Name="save_chat_text")]
		public bool					SaveChatText { get; set; }
		[DataMember(Name="show_timestamp")]
		public bool					ShowTimestamp { get; set; }
		[DataMember(Name="recording_audio_transcript")]
		public bool					RecordingAudioTranscript { get; set; }
		[DataMember(Name="auto_recording")]
		public string				AutoRecording { get; set; }
		[DataMember(Name="host_pause_stop_recording")]
		public bool					HostPauseStopRecording { get; set; }
		/// <summary>
		/// AutoDeleteCmrDays is read on its own, so it can be nonzero while this flag is false, and
		/// it is 0 when its key is absent.
		/// </summary>
		[DataMember(Name="auto_delete_cmr")]
		public bool					AutoDeleteCmr { get; set; }
		[DataMember(Name="auto_delete_cmr_days")]
		public int					AutoDeleteCmrDays { get; set; }
		[DataMember(Name="recording_disclaimer")]
		public bool					RecordingDisclaimer { get; set; }
		[DataMember(Name="ask_participants_to_consent_disclaimer")]
		public bool					AskParticipantsToConsentDisclaimer
									{ get; set; }
		[DataMember(Name="ask_host_to_confirm_disclaimer")]
		public bool					AskHostToConfirmDisclaimer { get; set; }
		[DataMember(Name="recording_password_requirement")]
		public RecordingPasswordRequirementObject
									RecordingPasswordRequirement { get; set; }
		[DataMember(Name="ip_address_access_control")]
		public IpAddressAccessControlObject
									IpAddressAccessControl { get; set; }
	}

	/// <summary>
	/// Capacity members are ints that default to 0 when missing, so a capacity of 0 may only mean
	/// that the key was absent.
	/// </summary>
	[Serializable]
	[DataContract]
	public class FeatureObject
	{
		[DataMember(Name="meeting_capacity")]
		public int					MeetingCapacity { get; set; }
		[DataMember(Name="large_meeting")]
		public bool					LargeMeeting { get; set; }
		[DataMember(Name="large_meeting_capacity")]
		public int					LargeMeetingCapacity { get; set; }
		[DataMember(Name="webinar")]
		public bool					Webinar { get; set; }
		[DataMember(Name="webinar_capacity")]
		public int					WebinarCapacity { get; set; }
		[DataMember(Name="cn_meeting")]
		public bool					CNMeeting { get; set; }
		/// <summary>
		/// Here in_meeting is a bool, while ZoomUserSettingsMeetings maps the same key to an
		/// InMeetingSettings object; keys are scoped to each class, so the two do not clash.
		/// </summary>
		[DataMember(Name="in_meeting")]
		public bool					INMeeting { get; set; }
	}

	/// <summary>
	/// Reached through ZoomUserSettingsMeetings.Tsp; CallOutCountries is null when
	/// call_out_countries is missing.
	/// </summary>
	[Serializable]
	[DataContract]
	public class TspObject
	{
		[DataMember(Name="call_out")]
		public bool					CallOut { get; set; }
		[DataMember(Name="call_out_countries")]
		public List<string> CallOutCountries { get; set; }
		[DataMember(Name="show_international_numbers_link")]
		public bool					ShowInternationalNumbersLink
									{ get; set; }
	}

	/// <summary>
	/// Holds a string list and a single string; nothing here checks that Value appears in
	/// AllowedValues.
	/// </summary>
	[Serializable]
	[DataContract]
	public class RecordingStorageLocationObject
	{
		[DataMember(Name="allowed_values")]
		public List<string> AllowedValues { get; set; }
		[DataMember(Name="value")]
		public string				Value { get; set; }
	}

	/// <summary>
	/// A wrapper with one nested member, reached through ZoomUserSettingsMeetings.Profile.
	/// </summary>
	[Serializable]
	[DataContract]
	public class ProfileObject
	{
		[DataMember(Name="recording_storage_location")]
		public RecordingStorageLocationObject
									RecordingStorageLocation { get; set; }
	}

	/// <summary>
	/// Scheduling settings read from schedule_meeting; RequirePasswordForPMIMeetings is a string,
	/// unlike the other require_password members, so its payload value is kept as text.
	/// </summary>
	[Serializable]
	[DataContract]
	public class ScheduleMeetingObject
	{
		[DataMember(Name="host_video")]
		public bool					HostVideo { get; set; }
		[DataMember(Name="participants_video")]
		public bool					ParticipantsVideo { get; set; }
		/// <summary>
		/// The property is named Audio but reads the audio_type key, so trace payload keys by the
		/// Name string.
		/// </summary>
		[DataMember(Name="audio_type")]
		public string				Audio { get; set; }
		[DataMember(Name="join_before_host")]
		public bool					JoinBeforeHost { get; set; }
		[DataMember(Name="mute_upon_entry")]
		public bool					MuteUponEntry { get; set; }
		[DataMember(Name="force_pmi_jbh_password")]
		public bool					ForcePMIJbhPassword { get; set; }
		[DataMember(Name="pstn_password_protected")]
		public bool					PstnPasswordProtected { get; set; }
		[DataMember(Name="use_pmi_for_scheduled_meetings")]
		public bool					UsePMIForScheduledMeetings { get; set; }
		[DataMember(Name="use_pmi_for_instant_meetings")]
		public bool					UsePMIForInstantMeetings { get; set; }
		[DataMember(Name="require_password_for_scheduling_new_meetings")]
		public bool					RequirePasswordForSchedulingNewMeetings
									{ get; set; }
		[DataMember(Name="require_password_for_scheduled_meetings")]
		public bool					RequirePasswordForScheduledMeetings
									{ get; set; }
		[DataMember(Name="default_password_for_scheduled_meetings")]
		public string				DefaultPasswordForScheduledMeetings
									{ get; set; }
		[DataMember(Name="require_password_for_instant_meetings")]
		public bool					RequirePasswordForInstantMeetings
									{ get; set; }
		[DataMember(Name="require_password_for_pmi_meetings")]
		public string				RequirePasswordForPMIMeetings
									{ get; set; }
		[DataMember(Name="pmi_password")]
		public string				PMIPassword{ get; set; }
		[DataMember(Name="embed_password_in_join_link")]
		public bool					EmbedPasswordInJoinLink{ get; set; }
		[DataMember(Name="personal_meeting")]
		public bool					PersonalMeeting{ get; set; }
		/// <summary>
		/// A public field rather than a property; data contract serialization treats fields marked
		/// DataMember like properties, so it is still read and written.
		/// </summary>
		[DataMember(Name="meeting_password_requirement")]
		public MeetingPasswordRequirementSettings MeetingPasswordRequirement;
	}

	/// <summary>
	/// Groups the meeting setting sections, one object per key; every section type in this file is
	/// also marked [Serializable], which binary serialization of the whole graph needs.
	/// </summary>
	[Serializable]
	[DataContract]
	public class ZoomUserSettingsMeetings
	{
		[DataMember(Name="schedule_meeting")]
		public ScheduleMeetingObject
									ScheduleMeeting { get; set; }
		[DataMember(Name="in_meeting")]
		public InMeetingSettings	InMeeting { get; set; }
		[DataMember(Name="email_notification")]
		public EmailNotificationObject
									EmailNotification { get; set; }
		[DataMember(Name="recording")]
		public RecordingObject		Recording { get; set; }
		[DataMember(Name="telephony")]
		public TelephonyObject		Telephony { get; set; }
		[DataMember(Name="feature")]
		public FeatureObject		Feature { get; set; }
		[DataMember(Name="tsp")]
		public TspObject			Tsp { get; set; }
		[DataMember(Name="profile")]
		public ProfileObject		Profile { get; set; }
	}

	/// <summary>
	/// Holds one flag; a missing meeting_authentication key reads as false, the same as an explicit
	/// false.
	/// </summary>
	[Serializable]
	[DataContract]
	public class ZoomUserSettingsAuthentication
	{
		[DataMember(Name="meeting_authentication")]
		public bool					MeetingAuthentication { get; set; }
	}
}
