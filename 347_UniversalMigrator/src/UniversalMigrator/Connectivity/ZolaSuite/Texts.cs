// The texts of these tables are not in this repository: each constant gives its own name.
// (Routes, paths, cookie, form and domain names, the communication types and the labels the records'
// ToString puts together.)

namespace UniversalMigrator.Connectivity.ZolaSuite
{
	/// <summary>
	/// Labels that the records' ToString and PrintMembers put together.
	/// </summary>
	internal static class Literals
	{
		/// <summary>
		/// Defines constants whose values are their own identifiers via nameof. They are grouped
		/// into static classes and into partial ApiClient and Endpoint, so code in those types
		/// reads them by short names. Literals holds record labels; small classes hold a domain, a
		/// cookie, form fields, routes, a ledger endpoint and an address type name; a nested
		/// namespace holds communication type names. No member holds state or runs code, and
		/// renaming one changes its value everywhere it is used.
		/// </summary>
		public const string AttachmentCount = nameof(AttachmentCount);
		public const string AttachmentInBytes = nameof(AttachmentInBytes);
		public const string Attachments = nameof(Attachments);
		public const string Body = nameof(Body);
		public const string Color = nameof(Color);
		/// <summary>
		/// Comma, EqualsCharacter and SpaceCharacter hold their names, so Subject + EqualsCharacter
		/// + Body reads "SubjectEqualsCharacterBody".
		/// </summary>
		public const string Comma = nameof(Comma);
		public const string CommunicationAttachmentBlobJson = nameof(CommunicationAttachmentBlobJson);
		public const string CommunicationAttachmentJson = nameof(CommunicationAttachmentJson);
		public const string CommunicationJson = nameof(CommunicationJson);
		public const string ContactRoleJson = nameof(ContactRoleJson);
		public const string ContactRoleListJson = nameof(ContactRoleListJson);
		public const string ContentType = nameof(ContentType);
		public const string ConversationId = nameof(ConversationId);
		public const string Date = nameof(Date);
		public const string EmailAddress = nameof(EmailAddress);
		public const string EqualsCharacter = nameof(EqualsCharacter);
		public const string FileAttachment = nameof(FileAttachment);
		public const string FileName = nameof(FileName);
		public const string FileNumber = nameof(FileNumber);
		public const string FileSize = nameof(FileSize);
		public const string FileType = nameof(FileType);
		public const string FirmId = nameof(FirmId);
		public const string Folder = nameof(Folder);
		public const string From = nameof(From);
		public const string FromEmailAddress = nameof(FromEmailAddress);
		public const string MatterId = nameof(MatterId);
		public const string MatterRoles = nameof(MatterRoles);
		public const string Message = nameof(Message);
		public const string MessageId = nameof(MessageId);
		public const string RecordToStringStart = nameof(RecordToStringStart);
		public const string RoleInMatterId = nameof(RoleInMatterId);
		public const string RoleInMatterName = nameof(RoleInMatterName);
		public const string SpaceCharacter = nameof(SpaceCharacter);
		public const string Subject = nameof(Subject);
		public const string Tags = nameof(Tags);
		public const string To = nameof(To);
		/// <summary>
		/// ToEmailAddress, ToCCEmailAddress and ToBCCEmailAddress all begin with "To", the value of
		/// To, so only exact comparison separates the four.
		/// </summary>
		public const string ToBCCEmailAddress = nameof(ToBCCEmailAddress);
		public const string ToCCEmailAddress = nameof(ToCCEmailAddress);
		public const string ToEmailAddress = nameof(ToEmailAddress);
		public const string TypeId = nameof(TypeId);
		public const string UniqueId = nameof(UniqueId);
		public const string UserId = nameof(UserId);
	}

	internal static class Domains
	{
		public const string BistroConnect = nameof(BistroConnect);
	}

	internal static class Cookies
	{
		public const string SessionToken = nameof(SessionToken);
	}

	internal static class FormFields
	{
		/// <summary>
		/// These hold form field names only, not credential values.
		/// </summary>
		public const string UserName = nameof(UserName);
		public const string Password = nameof(Password);
	}

	internal static class Routes
	{
		public const string ContactCategory_Base = nameof(ContactCategory_Base);
		public const string ContactCustomFieldDefinition_Base = nameof(ContactCustomFieldDefinition_Base);
	}

	internal static class LedgerConfigEndpoints
	{
		public const string Get = nameof(Get);
	}

	internal static class ContactAddressTypes
	{
		public const string ClassName = nameof(ClassName);
	}

	public partial class ApiClient
	{
		/// <summary>
		/// Nested in the partial ApiClient and public, so it is reachable as
		/// ApiClient.Paths.LegacyRelativeAuthenticate wherever ApiClient is.
		/// </summary>
		public static class Paths
		{
			public const string LegacyRelativeAuthenticate = nameof(LegacyRelativeAuthenticate);
		}
	}

	public partial class Endpoint
	{

		/// <summary>
		/// Protected, so only Endpoint and types derived from it can use these. Twins such as
		/// ClientList and ClientList2, Delete and Delete2, Save and Save2, and the _Default, _PN
		/// and _PS variants each hold a separate value.
		/// </summary>
		protected const string Uri_Contact_Contact_ClientList = nameof(Uri_Contact_Contact_ClientList);
		protected const string Uri_Contact_Contact_ClientList2 = nameof(Uri_Contact_Contact_ClientList2);
		protected const string Uri_Contact_Contact_ClientList_Default = nameof(Uri_Contact_Contact_ClientList_Default);
		protected const string Uri_Contact_Contact_Delete = nameof(Uri_Contact_Contact_Delete);
		protected const string Uri_Contact_Contact_Delete2 = nameof(Uri_Contact_Contact_Delete2);
		protected const string Uri_Contact_Contact_Fields = nameof(Uri_Contact_Contact_Fields);
		protected const string Uri_Contact_Contact_Save = nameof(Uri_Contact_Contact_Save);
		protected const string Uri_Contact_Contact_Save2 = nameof(Uri_Contact_Contact_Save2);
		protected const string Uri_Contact_Contact_SearchList = nameof(Uri_Contact_Contact_SearchList);
		protected const string Uri_Contact_Contact_SearchList_PN = nameof(Uri_Contact_Contact_SearchList_PN);
		protected const string Uri_Contact_Contact_SearchList_PS = nameof(Uri_Contact_Contact_SearchList_PS);
		protected const string Uri_Contact_CustomField_ContactCustomFieldValue = nameof(Uri_Contact_CustomField_ContactCustomFieldValue);
		protected const string Uri_PracticeArea_CustomField_FieldDefinition = nameof(Uri_PracticeArea_CustomField_FieldDefinition);
		/// <summary>
		/// These type and role names share the same protected scope as the URI names above.
		/// </summary>
		protected const string PersonType = nameof(PersonType);
		protected const string CompanyType = nameof(CompanyType);
		protected const string ContactRole = nameof(ContactRole);
		protected const string CustomFormTemplate = nameof(CustomFormTemplate);
	}
}

namespace UniversalMigrator.Connectivity.ZolaSuite.Constants
{
	/// <summary>
	/// The names of the communication types.
	/// </summary>
	internal static class Constants
	{
		/// <summary>
		/// Inside UniversalMigrator.Connectivity.ZolaSuite the simple name Constants finds this
		/// namespace before the class, so callers there write Constants.Constants.Phone.
		/// </summary>
		public const string Phone = nameof(Phone);
		public const string Email = nameof(Email);
		/// <summary>
		/// Email7 starts with the value of Email, so a prefix test for Email also matches Email7.
		/// </summary>
		public const string Email7 = nameof(Email7);
	}
}
