// ReSharper disable InconsistentNaming

namespace UniversalMigrator.Connectivity.HubSpot;

/// <summary>
/// Holds the string keys used to look up values in the Properties maps of the HubSpot record types;
/// for example, DealJson looks up Deal_Stage as "dealstage". Each key is a get-only static property
/// that is set once when the type initializes and cannot be reassigned. Unlike a const, such a
/// property cannot be used in attribute arguments or switch case labels.
/// </summary>
public static class CustomProperties
{
	/// <summary>
	/// Groups company keys in a nested class, reached as CustomProperties.Company.Domain. Other
	/// company keys, such as Company_FullName and Company_Web_LinkedIn, sit at top level with a
	/// Company_ prefix, so check both places when adding one.
	/// </summary>
	public static class Company
	{
		public static string AboutUs { get; } = "about_us";
		public static string Industry { get; } = "industry";
		public static string Domain { get; } = "domain";
	}

	public static string Contact_Social_Twitter { get; } = "twitterhandle";
	public static string Contact_Address_Line1 { get; } = "address";
	public static string Contact_Address_Line2 { get; } = "address2";
	public static string Contact_Address_City { get; } = "city";
	/// <summary>
	/// Contact member names do not always match the key text: Contact_Address_Region is "state" and
	/// Contact_Address_PostalCode is "zip". Search by the key string when tracing a value.
	/// </summary>
	public static string Contact_Address_Region { get; } = "state";
	public static string Contact_Address_PostalCode { get; } = "zip";
	public static string Contact_Address_Country { get; } = "country";
	public static string Contact_Web_Website1 { get; } = "website";
	public static string Contact_Email_Email1 { get; } = "email";
	public static string Contact_Phone_Primary { get; } = "phone";
	public static string Contact_Phone_Cell { get; } = "mobilephone";
	public static string Contact_Phone_WhatsApp { get; } = "hs_whatsapp_phone_number";
	public static string Contact_LeadStatus { get; } = "hs_lead_status";

	/// <summary>
	/// PersonJson reads these two keys to build its debugger display.
	/// </summary>
	public static string Person_FirstName { get; } = "firstname";
	public static string Person_LastName { get; } = "lastname";

	public static string Company_FullName { get; } = "name";
	public static string Company_Web_LinkedIn { get; } = "linkedin_company_page";

	/// <summary>
	/// NoteJson shows this body value as its display data.
	/// </summary>
	public static string Note_Description { get; } = "hs_note_body";

	/// <summary>
	/// DealJson's display reads Deal_Type, Deal_Subject and Deal_Stage.
	/// </summary>
	public static string Deal_IsClosed { get; } = "hs_is_closed";
	public static string Deal_CloseDate { get; } = "closedate";
	public static string Deal_Subject { get; } = "dealname";
	/// <summary>
	/// Deal_Description and Ticket_Description share the text "description"; only the object whose
	/// Properties they are looked up in tells them apart.
	/// </summary>
	public static string Deal_Description { get; } = "description";
	public static string Deal_Stage { get; } = "dealstage";
	public static string Deal_Type { get; } = "dealtype";
	public static string Deal_Reason_Won { get; } = "hs_closed_won_reason";
	public static string Deal_Reason_Lost { get; } = "hs_closed_lost_reason";

	/// <summary>
	/// These keys carry no object-type prefix and sit apart from the per-type groups.
	/// </summary>
	public static string Object_OwnerId { get; } = "hubspot_owner_id";
	public static string Object_CreatedBy_UserId { get; } = "hs_created_by_user_id";
	public static string Object_UpdatedBy_UserId { get; } = "hs_updated_by_user_id";

	public static string TaskEntry_Type { get; } = "hs_task_type";
	public static string TaskEntry_Subject { get; } = "hs_task_subject";
	public static string TaskEntry_Description { get; } = "hs_task_body";
	public static string TaskEntry_Status { get; } = "hs_task_status";
	public static string TaskEntry_Priority { get; } = "hs_task_priority";
	/// <summary>
	/// TaskEntry_DueAt maps to "hs_timestamp", not to a key with a task prefix.
	/// </summary>
	public static string TaskEntry_DueAt { get; } = "hs_timestamp";
	public static string TaskEntry_CompletedAt { get; } = "hs_completion_date";

	public static string Call_Type { get; } = "hs_call_type";
	public static string Call_Subject { get; } = "hs_call_title";
	public static string Call_Description { get; } = "hs_call_body";
	public static string Call_Status { get; } = "hs_call_status";
	public static string Call_Direction { get; } = "hs_call_direction";
	public static string Call_To_Number { get; } = "hs_call_to_number";
	public static string Call_From_Number { get; } = "hs_call_from_number";
	public static string Call_RecordingUrl { get; } = "hs_call_recording_url";

	public static string Ticket_Type { get; } = "type";
	public static string Ticket_Subject { get; } = "subject";
	public static string Ticket_Description { get; } = "description";
	public static string Ticket_Priority { get; } = "hs_ticket_priority";

	/// <summary>
	/// MeetingJson's display reads the type, title and location keys.
	/// </summary>
	public static string Meeting_Type { get; } = "hs_meeting_type";
	public static string Meeting_Subject { get; } = "hs_meeting_title";
	public static string Meeting_Description { get; } = "hs_meeting_body";
	public static string Meeting_Location { get; } = "hs_meeting_location";
	public static string Meeting_Date_From { get; } = "hs_meeting_start";
	public static string Meeting_Date_Till { get; } = "hs_meeting_end";
	public static string Meeting_Attendee_Owner_Ids { get; } = "hs_attendee_owner_ids";

	/// <summary>
	/// EmailJson's display reads Email_Subject, Email_Source and Email_Status.
	/// </summary>
	public static string Email_Subject { get; } = "hs_email_subject";
	public static string Email_Description_Text { get; } = "hs_email_text";
	public static string Email_Description_Html { get; } = "hs_email_html";
	public static string Email_Participants_Json { get; } = "hs_email_participants_json";
	public static string Email_Status { get; } = "hs_email_status";
	public static string Email_Logged_From { get; } = "hs_email_logged_from";
	public static string Email_Source { get; } = "hs_email_source";
	public static string Email_Conversation_MessageId { get; } = "hs_email_conv_source_message_id";
	public static string Email_Conversation_ThreadId { get; } = "hs_email_conv_source_thread_id";
}
