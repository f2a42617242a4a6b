/*
 * Readable stage names for the migration agents, one read-only property per agent type. Each
 * property is named FriendlyTypename_ followed by the agent's type name. It returns a fixed
 * English text, usually that type name without its Agent suffix and split into words:
 * CalendarEntryCategoryAgent gives "Calendar Entry Category". The properties are kept in
 * alphabetical order of agent name, so a new agent fits in by that order.
 */
namespace UniversalMigrator.Inject.Clio;

// The localized texts of this module are resources that are not in this repository; these are the
// English texts, one per stage the localizer names.

/// <summary>
/// The readable stage names of the agents.
/// </summary>
internal static class Strings
{
	/// <summary>
	/// Every member is an expression-bodied property that returns a literal, so each read gives the
	/// same text and nothing is stored or built beforehand.
	/// </summary>
	public static string FriendlyTypename_AccessTokenAuthenticationAgent => "Access Token Authentication";
	public static string FriendlyTypename_ApiClientAuthenticationAgent => "API Client Authentication";
	/// <summary>
	/// Abbreviations in a type name are written in capitals in the text: ApiClientInfoAgent becomes
	/// "API Client Info", and ArInvoiceRelatedMatterAgent below becomes "AR Invoice Related
	/// Matter".
	/// </summary>
	public static string FriendlyTypename_ApiClientInfoAgent => "API Client Info";
	public static string FriendlyTypename_ArInvoiceRelatedMatterAgent => "AR Invoice Related Matter";
	public static string FriendlyTypename_BrowserAuthenticationAgent => "Browser Authentication";
	public static string FriendlyTypename_CalendarEntryAgent => "Calendar Entry";
	public static string FriendlyTypename_CalendarEntryCategoryAgent => "Calendar Entry Category";
	public static string FriendlyTypename_CalendarEntryParticipatingContactAgent => "Calendar Entry Participating Contact";
	public static string FriendlyTypename_CalendarEntryParticipatingUserAgent => "Calendar Entry Participating User";
	public static string FriendlyTypename_CalendarEntryRelatedCalendarEntryCategoryAgent => "Calendar Entry Related Calendar Entry Category";
	public static string FriendlyTypename_CalendarEntryRelatedMatterAgent => "Calendar Entry Related Matter";
	public static string FriendlyTypename_CommunicationAgent => "Communication";
	public static string FriendlyTypename_CommunicationParticipatingContactAgent => "Communication Participating Contact";
	public static string FriendlyTypename_CommunicationParticipatingUserAgent => "Communication Participating User";
	public static string FriendlyTypename_CommunicationRelatedDocumentFileAgent => "Communication Related Document File";
	public static string FriendlyTypename_CommunicationRelatedMatterAgent => "Communication Related Matter";
	public static string FriendlyTypename_ContactAgent => "Contact";
	public static string FriendlyTypename_ContactCustomFieldValueAgent => "Contact Custom Field Value";
	public static string FriendlyTypename_ContactEmailAddressAgent => "Contact Email Address";
	public static string FriendlyTypename_ContactMessengerAddressAgent => "Contact Messenger Address";
	public static string FriendlyTypename_ContactNoteAgent => "Contact Note";
	public static string FriendlyTypename_ContactPhoneNumberAgent => "Contact Phone Number";
	public static string FriendlyTypename_ContactPostalAddressAgent => "Contact Postal Address";
	public static string FriendlyTypename_ContactWebAddressAgent => "Contact Web Address";
	public static string FriendlyTypename_CustomFieldDefinitionAgent => "Custom Field Definition";
	public static string FriendlyTypename_CustomFieldDefinitionPicklistOptionAgent => "Custom Field Definition Picklist Option";
	public static string FriendlyTypename_DocumentCategoryAgent => "Document Category";
	public static string FriendlyTypename_DocumentFileAgent => "Document File";
	public static string FriendlyTypename_DocumentFolderAgent => "Document Folder";
	public static string FriendlyTypename_ExpenseActivityAgent => "Expense Activity";
	public static string FriendlyTypename_ExpenseActivityTemplateAgent => "Expense Activity Template";
	public static string FriendlyTypename_FeeActivityAgent => "Fee Activity";
	public static string FriendlyTypename_FeeActivityTemplateAgent => "Fee Activity Template";
	/// <summary>
	/// This text does not follow its type name: GlActivityBotClickerAgent is shown as "Ledger
	/// Activity (Web Application)", so searching the output for the type's words will not find this
	/// stage.
	/// </summary>
	public static string FriendlyTypename_GlActivityBotClickerAgent => "Ledger Activity (Web Application)";
	public static string FriendlyTypename_InvoiceAgent => "Invoice";
	public static string FriendlyTypename_MatterAgent => "Matter";
	public static string FriendlyTypename_MatterCustomFieldValueAgent => "Matter Custom Field Value";
	public static string FriendlyTypename_MatterNoteAgent => "Matter Note";
	public static string FriendlyTypename_MatterParticipatingContactAgent => "Matter Participating Contact";
	public static string FriendlyTypename_MatterParticipatingUserAgent => "Matter Participating User";
	public static string FriendlyTypename_PracticeAreaAgent => "Practice Area";
	public static string FriendlyTypename_TaskEntryAgent => "Task Entry";
	public static string FriendlyTypename_TaskEntryRelatedMatterAgent => "Task Entry Related Matter";
	public static string FriendlyTypename_TextSnippetUserAgent => "Text Snippet User";
	/// <summary>
	/// Time, Fee and Expense each have an activity agent and a template agent, and their texts
	/// differ only by the word Template.
	/// </summary>
	public static string FriendlyTypename_TimeActivityAgent => "Time Activity";
	public static string FriendlyTypename_TimeActivityTemplateAgent => "Time Activity Template";
	public static string FriendlyTypename_UserAgent => "User";
}
