// The text of these tables is not in this repository: the queries and column names of the
// ClinicCases reader, and the id parts, names, file and folder names that its agents use. Each
// member gives its own name.
namespace UniversalMigrator.Storage
{
	/// <summary>
	/// The name and id part of a related organisation.
	/// </summary>
	internal static class ContactPacketKinds
	{
		public static string Organizations { get; } = nameof(Organizations);
	}
}

namespace UniversalMigrator.Extract.ClinicCases.Legacy
{
	/// <summary>
	/// The queries and column names of the participating user, related contact and task rows.
	/// </summary>
	internal static class LegacyData
	{
		public const string CC_Id = nameof(CC_Id);
		public const string CC_MatterId = nameof(CC_MatterId);
		public const string CC_Status = nameof(CC_Status);
		public const string CC_MatterParticipatingUsers_CreatedAt = nameof(CC_MatterParticipatingUsers_CreatedAt);
		public const string CC_MatterParticipatingUsers_DeletedAt = nameof(CC_MatterParticipatingUsers_DeletedAt);
		public const string CC_MatterParticipatingUsers_Enabled__True = nameof(CC_MatterParticipatingUsers_Enabled__True);
		public const string CC_MatterParticipatingUsers_Query = nameof(CC_MatterParticipatingUsers_Query);
		public const string CC_MatterParticipatingUsers_Username = nameof(CC_MatterParticipatingUsers_Username);
		public const string CC_RelatedContacts_City = nameof(CC_RelatedContacts_City);
		public const string CC_RelatedContacts_ContactType = nameof(CC_RelatedContacts_ContactType);
		public const string CC_RelatedContacts_Emails = nameof(CC_RelatedContacts_Emails);
		public const string CC_RelatedContacts_FirstName = nameof(CC_RelatedContacts_FirstName);
		public const string CC_RelatedContacts_LastName = nameof(CC_RelatedContacts_LastName);
		public const string CC_RelatedContacts_MatterId = nameof(CC_RelatedContacts_MatterId);
		public const string CC_RelatedContacts_Notes = nameof(CC_RelatedContacts_Notes);
		public const string CC_RelatedContacts_Organization = nameof(CC_RelatedContacts_Organization);
		public const string CC_RelatedContacts_Phones = nameof(CC_RelatedContacts_Phones);
		public const string CC_RelatedContacts_PostalCode = nameof(CC_RelatedContacts_PostalCode);
		public const string CC_RelatedContacts_Query = nameof(CC_RelatedContacts_Query);
		public const string CC_RelatedContacts_State = nameof(CC_RelatedContacts_State);
		public const string CC_RelatedContacts_Street = nameof(CC_RelatedContacts_Street);
		public const string CC_RelatedContacts_Website = nameof(CC_RelatedContacts_Website);
		public const string CC_Tasks_Active = nameof(CC_Tasks_Active);
		public const string CC_Tasks_AllDay = nameof(CC_Tasks_AllDay);
		public const string CC_Tasks_AssignedTo = nameof(CC_Tasks_AssignedTo);
		public const string CC_Tasks_CreatedAt = nameof(CC_Tasks_CreatedAt);
		public const string CC_Tasks_CreatedAt_Format = nameof(CC_Tasks_CreatedAt_Format);
		public const string CC_Tasks_Description = nameof(CC_Tasks_Description);
		public const string CC_Tasks_End = nameof(CC_Tasks_End);
		public const string CC_Tasks_Professors = nameof(CC_Tasks_Professors);
		public const string CC_Tasks_Query = nameof(CC_Tasks_Query);
		public const string CC_Tasks_Start = nameof(CC_Tasks_Start);
	}

	/// <summary>
	/// The query of the client and matter rows.
	/// </summary>
	internal static class ClientMatterTexts
	{
		public const string QUERY = nameof(QUERY);
	}
}

namespace UniversalMigrator.Extract.ClinicCases.Agents
{
	/// <summary>
	/// The id parts of a journal and a matter note, and the name, extension and folders of a
	/// journal's content.
	/// </summary>
	internal static class AgentTexts
	{
		public static string SUFFIX_JOURNAL { get; } = nameof(SUFFIX_JOURNAL);
		public static string SUFFIX_MATTERNOTE { get; } = nameof(SUFFIX_MATTERNOTE);
		public static string FILENAME_JOURNAL { get; } = nameof(FILENAME_JOURNAL);
		public static string EXTENSION_JOURNAL_CONTENT { get; } = nameof(EXTENSION_JOURNAL_CONTENT);
		public static string CACHE_FOLDER_JOURNAL_CONTENT { get; } = nameof(CACHE_FOLDER_JOURNAL_CONTENT);
		public static string PATH_JOURNAL_CONTENT { get; } = nameof(PATH_JOURNAL_CONTENT);
	}

	/// <summary>
	/// The id parts of a case's note and closing note.
	/// </summary>
	internal static class Case
	{
		public static string Id_Note { get; } = nameof(Id_Note);
		public static string Id_CloseNote { get; } = nameof(Id_CloseNote);
	}

	/// <summary>
	/// The user that stands in for a blank user name.
	/// </summary>
	internal static class Builtin_Users
	{
		internal static class Admin
		{
			public static string Id { get; } = nameof(Id);
		}
	}
}
