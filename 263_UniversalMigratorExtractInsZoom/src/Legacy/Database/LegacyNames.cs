// The text of this table is not in this repository: the queries and column names of the matter
// link and communication rows. Each gives its own name.
namespace UniversalMigrator.Extract.InsZoom.Legacy.Database;

/// <summary>The queries that the records read their rows with.</summary>
internal enum SQLCommand
{
	Matter_Applicant_List,
	Matter_Communication_List,
	Matter_MainContact_List,
	Matter_Manager_List,
}

/// <summary>The columns that the records read.</summary>
internal enum Member
{
	Matter_Applicant_ApplicantContactID,
	Matter_Applicant_CreatedBy,
	Matter_Applicant_DateCreated,
	Matter_Applicant_ModifiedBy,
	Matter_Applicant_ModifiedDate,
	Matter_Communication_BCC,
	Matter_Communication_CC,
	Matter_Communication_CommunicationNote,
	Matter_Communication_CommunicationNoteHTML,
	Matter_Communication_CommunicationNoteSignature,
	Matter_Communication_CommunicationsID,
	Matter_Communication_DeleteDate,
	Matter_Communication_EffectiveFromDate,
	Matter_Communication_From,
	Matter_Communication_FromEmail,
	Matter_Communication_FromName,
	Matter_Communication_Inactive,
	Matter_Communication_Subject,
	Matter_Communication_To,
	Matter_Communication_UserId,
	Matter_MainContact_MainContactID,
	Matter_Manager_UniqueID,
	Matter_MatterUniqueID,
}

internal static class LegacyNames
{
	/// <summary>The text of one query.</summary>
	public static string Get(SQLCommand Command) => Command.ToString();

	/// <summary>The name of one column.</summary>
	public static string Get(Member Column) => Column.ToString();
}
