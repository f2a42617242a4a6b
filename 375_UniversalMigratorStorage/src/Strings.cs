/*
 * Holds the fixed English texts that the store writes into packets and matches when reading text
 * back. All access goes through the one shared Current instance, whose instance methods each
 * return a literal string.
 */
namespace UniversalMigrator.Storage;

/// <summary>
/// The texts the store writes into packets and reads back from source text (communication kinds,
/// participant roles, contact categories, the communication text layout), in English.
/// </summary>
public class Strings
{
	/// <summary>
	/// The texts in use.
	/// </summary>
	public static Strings Current { get; } = new();

	public string Empty() => "";

	/// <summary>
	/// The fallback kind name for a communication that fits none of the other kinds.
	/// </summary>
	public string Communication_Kind_Unknown() => "Unknown";

	public string Communication_Kind_Chat() => "Chat";

	public string Communication_Kind_Email() => "Email";

	public string Communication_Kind_EmailPreview() => "Email Preview";

	public string Communication_Kind_Fax() => "Fax";

	public string Communication_Kind_PhoneCall() => "Phone Call";

	public string Communication_Kind_PostalMail() => "Postal Mail";

	public string Communication_Kind_TextMessage() => "Text Message";

	public string Communication_Kind_VoiceMail() => "Voice Mail";

	public string Communication_Document_Kind_Attachment() => "Attachment";

	/// <summary>
	/// From and Sender, and To and Recipient, are separate texts, so each role keeps its own header
	/// in the communication text.
	/// </summary>
	public string Communication_Participant_Role_From() => "From";

	public string Communication_Participant_Role_Sender() => "Sender";

	public string Communication_Participant_Role_To() => "To";

	public string Communication_Participant_Role_Recipient() => "Recipient";

	public string Communication_Participant_Role_CC() => "CC";

	public string Communication_Participant_Role_BCC() => "BCC";

	public string Communication_Participant_Role_OnBehalfOf() => "On Behalf Of";

	public string Communication_Participant_Role_Other() => "Other";

	/// <summary>
	/// Written between a participant's name and email: Name &lt;email&gt;.
	/// </summary>
	public string Communication_Participant_EmailTextFormat_Prefix() => " <";

	/// <summary>
	/// Closes the address that the prefix opened.
	/// </summary>
	public string Communication_Participant_EmailTextFormat_Postfix() => ">";

	/// <summary>
	/// Follows each role header, e.g. "To:".
	/// </summary>
	public string CommunicationTextBuilder_Participants_Role_Header_Postfix() => ":";

	/// <summary>
	/// The trailing space is part of the prefix, so the subject follows directly after it.
	/// </summary>
	public string CommunicationTextBuilder_Subject_Header_Prefix() => "Subject: ";

	/// <summary>
	/// Used only in the debugger display of the participants builder.
	/// </summary>
	public string CommunicationTextBuilderParticipants_Debug_Postfix_Participants() => "Participants";

	/// <summary>
	/// These category names are the texts written as contact category packet names, so changing one
	/// changes the name every category packet gets.
	/// </summary>
	public string ContactCategoryPacketName_AdverseParty() => "Adverse Party";

	public string ContactCategoryPacketName_Bank() => "Bank";

	public string ContactCategoryPacketName_Client() => "Client";

	public string ContactCategoryPacketName_Creditor() => "Creditor";

	public string ContactCategoryPacketName_Court() => "Court";

	public string ContactCategoryPacketName_Expert() => "Expert";

	public string ContactCategoryPacketName_Insurance() => "Insurance";

	public string ContactCategoryPacketName_Judge() => "Judge";

	public string ContactCategoryPacketName_LawFirm() => "Law Firm";

	public string ContactCategoryPacketName_RelatedParty() => "Related Party";

	public string ContactCategoryPacketName_Vendor() => "Vendor";

	public string ContactCategoryPacketName_Witness() => "Witness";
}
