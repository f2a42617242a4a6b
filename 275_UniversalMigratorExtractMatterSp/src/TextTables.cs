// The text of these tables is not in this repository: the queries, table and column names of the
// MatterSphere reader and the field names of its records. Each constant gives its own name.
namespace UniversalMigrator.Extract.MatterSphere
{
	/// <summary>
	/// The table and column names that the record queries are built from, read through accessor
	/// methods: each gives empty text.
	/// </summary>
	internal static class SQL
	{
		internal static class Text
		{
			internal static string br() => string.Empty;
			internal static string brdescr3() => string.Empty;
			internal static string brfileno1() => string.Empty;
			internal static string brid0() => string.Empty;
			internal static string brmanagerid4() => string.Empty;
			internal static string brname2() => string.Empty;
			internal static string cl() => string.Empty;
			internal static string clcode0() => string.Empty;
			internal static string cldefaddrid9() => string.Empty;
			internal static string cldefconid8() => string.Empty;
			internal static string cleprecl7() => string.Empty;
			internal static string clfeeearner5() => string.Empty;
			internal static string clname3() => string.Empty;
			internal static string clnickname15() => string.Empty;
			internal static string clref1() => string.Empty;
			internal static string clsource10() => string.Empty;
			internal static string clsourceconid11() => string.Empty;
			internal static string clsourceuserid12() => string.Empty;
			internal static string clspecialnote6() => string.Empty;
			internal static string clstatus13() => string.Empty;
			internal static string clstopreason14() => string.Empty;
			internal static string cltype2() => string.Empty;
			internal static string coreCreatedBy18() => string.Empty;
			internal static string coreCreatedOn16() => string.Empty;
			internal static string coreUpdatedBy19() => string.Empty;
			internal static string coreUpdatedOn17() => string.Empty;
			internal static string cs() => string.Empty;
			internal static string cscanaddmatter3() => string.Empty;
			internal static string cscanaddtime2() => string.Empty;
			internal static string csdesc1() => string.Empty;
			internal static string csid0() => string.Empty;
		}
	}

	/// <summary>
	/// The queries and column names of the document folder, matter and other rows.
	/// </summary>
	internal static class Resource_MatterSphere
	{
		public const string docFolder_SqlCommand = nameof(docFolder_SqlCommand);
		public const string docFolder_id = nameof(docFolder_id);
		public const string docFolder_tree = nameof(docFolder_tree);
		public const string matter_ArchiveDate = nameof(matter_ArchiveDate);
		public const string matter_ArchivedReference = nameof(matter_ArchivedReference);
		public const string matter_ClosedBy = nameof(matter_ClosedBy);
		public const string matter_ClosedDate = nameof(matter_ClosedDate);
		public const string matter_CreationDate = nameof(matter_CreationDate);
		public const string matter_CreationUser = nameof(matter_CreationUser);
		public const string matter_Description = nameof(matter_Description);
		public const string matter_DestroyDate = nameof(matter_DestroyDate);
		public const string matter_LastEditDate = nameof(matter_LastEditDate);
		public const string matter_LastEditUser = nameof(matter_LastEditUser);
		public const string matter_Market = nameof(matter_Market);
		public const string matter_MatterAlert = nameof(matter_MatterAlert);
		public const string matter_MemoExtDe = nameof(matter_MemoExtDe);
		public const string matter_MemoExtPa = nameof(matter_MemoExtPa);
		public const string matter_Notes = nameof(matter_Notes);
		public const string matter_PrimaryKey = nameof(matter_PrimaryKey);
		public const string matter_Service = nameof(matter_Service);
		public const string matter_ShortDescription = nameof(matter_ShortDescription);
		public const string matter_SqlCommand = nameof(matter_SqlCommand);
		public const string matter_UserBranch = nameof(matter_UserBranch);
		public const string matter_clDept = nameof(matter_clDept);
		public const string matter_clID = nameof(matter_clID);
		public const string matter_client2id = nameof(matter_client2id);
		public const string matter_code = nameof(matter_code);
		public const string matter_fileOwner = nameof(matter_fileOwner);
		public const string matter_fileResp = nameof(matter_fileResp);
		public const string matter_fileUser = nameof(matter_fileUser);
		public const string matter_matterstatus = nameof(matter_matterstatus);
		public const string matter_supplierContact = nameof(matter_supplierContact);
	}

	/// <summary>
	/// The column names of the matter contact and matter status rows.
	/// </summary>
	internal static class DataRecordFieldNames
	{
		public const string MatterParticipatingContact__ContactId = nameof(MatterParticipatingContact__ContactId);
		public const string MatterParticipatingContact__Id = nameof(MatterParticipatingContact__Id);
		public const string MatterParticipatingContact__MatterId = nameof(MatterParticipatingContact__MatterId);
		public const string MatterParticipatingContact__MatterParticipatingContactTypeId = nameof(MatterParticipatingContact__MatterParticipatingContactTypeId);
		public const string MatterStatus__Can_CreateApp = nameof(MatterStatus__Can_CreateApp);
		public const string MatterStatus__Can_CreateAssociations = nameof(MatterStatus__Can_CreateAssociations);
		public const string MatterStatus__Can_CreateTimeEntry = nameof(MatterStatus__Can_CreateTimeEntry);
		public const string MatterStatus__Can_ManageTasks = nameof(MatterStatus__Can_ManageTasks);
		public const string MatterStatus__Can_ModifyDocuments = nameof(MatterStatus__Can_ModifyDocuments);
		public const string MatterStatus__Id = nameof(MatterStatus__Id);
		public const string MatterStatus__ReferenceCode = nameof(MatterStatus__ReferenceCode);
		public const string MatterType__Code = nameof(MatterType__Code);
		public const string MatterType__DepartmentId = nameof(MatterType__DepartmentId);
		public const string MatterType__IsActive = nameof(MatterType__IsActive);
		public const string Picklist__Code = nameof(Picklist__Code);
		public const string Picklist__Culture = nameof(Picklist__Culture);
		public const string Picklist__Description = nameof(Picklist__Description);
		public const string Picklist__HelpText = nameof(Picklist__HelpText);
		public const string Picklist__Id = nameof(Picklist__Id);
		public const string Picklist__Subject = nameof(Picklist__Subject);
		public const string Picklist__Type = nameof(Picklist__Type);
	}

	/// <summary>
	/// The queries of the matter contact, matter status, matter type and user type rows.
	/// </summary>
	internal static class SQLStatements
	{
		public const string SelectMatterParticipatingContact = nameof(SelectMatterParticipatingContact);
		public const string SelectMatterStatus = nameof(SelectMatterStatus);
		public const string SelectMatterType = nameof(SelectMatterType);
		public const string SelectUserTypes = nameof(SelectUserTypes);
	}
}

namespace UniversalMigrator.Extract.MatterSphere.Legacy
{
	/// <summary>The query of the company contact rows.</summary>
	internal partial record Contact_Company
	{
		private const string QueryString = nameof(QueryString);
	}

	/// <summary>The query of the person contact rows.</summary>
	internal partial record Contact_Person
	{
		private const string QueryString = nameof(QueryString);
	}

	/// <summary>The id prefix of the matter contact links.</summary>
	internal static class MatterParticipatingContactAgent_By_dbo_nMatterContacts
	{
		public const string TemporalPrefix = nameof(TemporalPrefix);
	}
}

namespace UniversalMigrator.Extract.MatterSphere.Agents
{
	/// <summary>The texts that the agents put in place of a value the source did not record.</summary>
	internal static class Texts
	{
		public const string NotRecorded = nameof(NotRecorded);
	}

	/// <summary>The names the agents give where the source has none.</summary>
	internal static class AgentStrings
	{
		public static string GetUserTypeName() => nameof(GetUserTypeName);
	}

	/// <summary>The id prefix of the contact-to-contact links.</summary>
	internal static class ContactRelatedEntityPackets
	{
		public const string ContactRelatedContactType = nameof(ContactRelatedContactType);
	}
}
