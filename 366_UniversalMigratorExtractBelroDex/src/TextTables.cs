// The text of these tables is not in this repository: the query texts, table and column names of the
// BelroDex reader and the id parts and names of its agents. Each constant gives its own name.
namespace UniversalMigrator.Extract.BelroDex.Legacy
{
	/// <summary>
	/// The queries and columns of the practice-area, participant and task records, and the query of the addresses.
	/// </summary>
	internal static class BelroDexSchema
	{
		/// <summary>
		/// Being a const, its text is copied into every caller when that caller is compiled, so
		/// after a change here the code that reads it must be built again before the new text takes
		/// effect.
		/// </summary>
		public const string BELRODEX_ADDRESS_TABLE_LIST = nameof(BELRODEX_ADDRESS_TABLE_LIST);
		public const string BELRODEX_MATTER_PARTICIPATINGCONTACT_ROLE_TABLE_LIST = nameof(BELRODEX_MATTER_PARTICIPATINGCONTACT_ROLE_TABLE_LIST);
		public const string BELRODEX_MATTER_PARTICIPATINGCONTACT_TABLE_LIST = nameof(BELRODEX_MATTER_PARTICIPATINGCONTACT_TABLE_LIST);
		public const string BELRODEX_PRACTICE_AREAS_TABLE_LIST = nameof(BELRODEX_PRACTICE_AREAS_TABLE_LIST);
		public const string BELRODEX_TASKENTRY_TABLE_LIST = nameof(BELRODEX_TASKENTRY_TABLE_LIST);
		public const string LMM_DT_MATTERPARTICIPATINGCONTACTROLE_COLUMN_DESCRIPTION_NAME = nameof(LMM_DT_MATTERPARTICIPATINGCONTACTROLE_COLUMN_DESCRIPTION_NAME);
		public const string LMM_DT_MATTERPARTICIPATINGCONTACTROLE_COLUMN_MATTERPARTICIPATINGCONTACTROLEID_NAME = nameof(LMM_DT_MATTERPARTICIPATINGCONTACTROLE_COLUMN_MATTERPARTICIPATINGCONTACTROLEID_NAME);
		/// <summary>
		/// Every constant in this class equals its own identifier, and no identifier repeats within
		/// a class, so no two of these keys share a text.
		/// </summary>
		public const string LMM_DT_MATTERPARTICIPATINGCONTACT_COLUMN_CONTACTID_NAME = nameof(LMM_DT_MATTERPARTICIPATINGCONTACT_COLUMN_CONTACTID_NAME);
		public const string LMM_DT_MATTERPARTICIPATINGCONTACT_COLUMN_DISPLAYORDER_NAME = nameof(LMM_DT_MATTERPARTICIPATINGCONTACT_COLUMN_DISPLAYORDER_NAME);
		public const string LMM_DT_MATTERPARTICIPATINGCONTACT_COLUMN_MATTERID_NAME = nameof(LMM_DT_MATTERPARTICIPATINGCONTACT_COLUMN_MATTERID_NAME);
		public const string LMM_DT_MATTERPARTICIPATINGCONTACT_COLUMN_MATTERPARTICIPATINGCONTACTID_NAME = nameof(LMM_DT_MATTERPARTICIPATINGCONTACT_COLUMN_MATTERPARTICIPATINGCONTACTID_NAME);
		public const string LMM_DT_MATTERPARTICIPATINGCONTACT_COLUMN_MATTERPARTICIPATINGCONTACTROLEID_NAME = nameof(LMM_DT_MATTERPARTICIPATINGCONTACT_COLUMN_MATTERPARTICIPATINGCONTACTROLEID_NAME);
		public const string LMM_DT_PRACTICEAREA_COLUMN_DESCRIPTION_NAME = nameof(LMM_DT_PRACTICEAREA_COLUMN_DESCRIPTION_NAME);
		public const string LMM_DT_PRACTICEAREA_COLUMN_PRACTICEAREAID_NAME = nameof(LMM_DT_PRACTICEAREA_COLUMN_PRACTICEAREAID_NAME);
		public const string LMM_DT_TASKENTRY_COLUMN_COMPLETEDDATE_NAME = nameof(LMM_DT_TASKENTRY_COLUMN_COMPLETEDDATE_NAME);
		public const string LMM_DT_TASKENTRY_COLUMN_COMPLETEDTIME_NAME = nameof(LMM_DT_TASKENTRY_COLUMN_COMPLETEDTIME_NAME);
		public const string LMM_DT_TASKENTRY_COLUMN_COMPLETEDUSERID_NAME = nameof(LMM_DT_TASKENTRY_COLUMN_COMPLETEDUSERID_NAME);
		public const string LMM_DT_TASKENTRY_COLUMN_COMPLETED_NAME = nameof(LMM_DT_TASKENTRY_COLUMN_COMPLETED_NAME);
		public const string LMM_DT_TASKENTRY_COLUMN_CREATEDDATE_NAME = nameof(LMM_DT_TASKENTRY_COLUMN_CREATEDDATE_NAME);
		public const string LMM_DT_TASKENTRY_COLUMN_CREATEDTIME_NAME = nameof(LMM_DT_TASKENTRY_COLUMN_CREATEDTIME_NAME);
		public const string LMM_DT_TASKENTRY_COLUMN_CREATEDUSERID_NAME = nameof(LMM_DT_TASKENTRY_COLUMN_CREATEDUSERID_NAME);
		/// <summary>
		/// Its text differs from TableField.Description and matter.Description, so the three are
		/// separate keys.
		/// </summary>
		public const string LMM_DT_TASKENTRY_COLUMN_DESCRIPTION_NAME = nameof(LMM_DT_TASKENTRY_COLUMN_DESCRIPTION_NAME);
		public const string LMM_DT_TASKENTRY_COLUMN_DUEDATE_NAME = nameof(LMM_DT_TASKENTRY_COLUMN_DUEDATE_NAME);
		public const string LMM_DT_TASKENTRY_COLUMN_MATTERID_NAME = nameof(LMM_DT_TASKENTRY_COLUMN_MATTERID_NAME);
		public const string LMM_DT_TASKENTRY_COLUMN_PRIORITY_NAME = nameof(LMM_DT_TASKENTRY_COLUMN_PRIORITY_NAME);
		public const string LMM_DT_TASKENTRY_COLUMN_TASKENTRYID_NAME = nameof(LMM_DT_TASKENTRY_COLUMN_TASKENTRYID_NAME);
		public const string LMM_DT_TASKENTRY_COLUMN_USERID_NAME = nameof(LMM_DT_TASKENTRY_COLUMN_USERID_NAME);
	}

	/// <summary>
	/// The column names of the user, time activity and template records.
	/// </summary>
	internal static class TableField
	{
		/// <summary>
		/// Several names here have the same text as members of the record classes below, such as Id
		/// and Description, so a lookup by text alone cannot tell which class a key came from.
		/// </summary>
		public const string BillingRate_Key = nameof(BillingRate_Key);
		public const string DefaultBillingRate_Key = nameof(DefaultBillingRate_Key);
		public const string Description = nameof(Description);
		/// <summary>
		/// This DisplayOrder and the participant DISPLAYORDER column constant in BelroDexSchema
		/// have different texts, so the two are not interchangeable.
		/// </summary>
		public const string DisplayOrder = nameof(DisplayOrder);
		public const string FeeItem_Key = nameof(FeeItem_Key);
		public const string FeeNote_Key = nameof(FeeNote_Key);
		public const string FullName = nameof(FullName);
		/// <summary>
		/// Its text is the same as matter.Id, document.Id, note.Id and entitytype.Id, and differs
		/// from Columns.IdColumn.
		/// </summary>
		public const string Id = nameof(Id);
		public const string IsBillable = nameof(IsBillable);
		public const string LockUser = nameof(LockUser);
		public const string Matter_Key = nameof(Matter_Key);
		public const string TimeActivity_Amount = nameof(TimeActivity_Amount);
		public const string TimeActivity_AmountEffective = nameof(TimeActivity_AmountEffective);
		public const string TimeActivity_Date = nameof(TimeActivity_Date);
		public const string TimeActivity_Rate = nameof(TimeActivity_Rate);
		public const string TimeActivity_Time = nameof(TimeActivity_Time);
		public const string TimeActivity_TimeActivityTemplate_Key = nameof(TimeActivity_TimeActivityTemplate_Key);
		public const string UserCategory_Key = nameof(UserCategory_Key);
		public const string User_Email = nameof(User_Email);
		public const string User_Fax = nameof(User_Fax);
		public const string User_FirstName = nameof(User_FirstName);
		public const string User_Key = nameof(User_Key);
		public const string User_LastName = nameof(User_LastName);
		public const string User_Password = nameof(User_Password);
		public const string User_Phone = nameof(User_Phone);
		public const string User_UserName = nameof(User_UserName);
	}

	/// <summary>
	/// The column names of the matter record.
	/// </summary>
	internal static class matter
	{
		/// <summary>
		/// The class name is lower case, so it is a different identifier from any type named
		/// Matter, since C# compares names by case.
		/// </summary>
		public const string ArchiveDate = nameof(ArchiveDate);
		public const string ClientContactId = nameof(ClientContactId);
		public const string ClientReferenceNumber = nameof(ClientReferenceNumber);
		public const string Closed = nameof(Closed);
		public const string CourtCaseNumber = nameof(CourtCaseNumber);
		public const string Deleted = nameof(Deleted);
		/// <summary>
		/// Same text as TableField.Description.
		/// </summary>
		public const string Description = nameof(Description);
		public const string DisplayNumber = nameof(DisplayNumber);
		public const string Id = nameof(Id);
		/// <summary>
		/// Same text as note.Note, although this class and the note class describe different
		/// records.
		/// </summary>
		public const string Note = nameof(Note);
		public const string OpenDate = nameof(OpenDate);
		public const string OtherReferenceNumber = nameof(OtherReferenceNumber);
		public const string PracticeAreaId = nameof(PracticeAreaId);
		public const string ResponsibleUserId = nameof(ResponsibleUserId);
		public const string Subject = nameof(Subject);
		public const string UpdatedAt = nameof(UpdatedAt);
		public const string UpdatedAtTime = nameof(UpdatedAtTime);
	}

	/// <summary>
	/// The column names of the document record.
	/// </summary>
	internal static class document
	{
		public const string DateDay = nameof(DateDay);
		/// <summary>
		/// Inside this class the simple name DateTime means this string constant, not the
		/// System.DateTime type, so code added here that needs the type must write System.DateTime
		/// in full.
		/// </summary>
		public const string DateTime = nameof(DateTime);
		public const string DocumentCategoryId = nameof(DocumentCategoryId);
		public const string FullPath = nameof(FullPath);
		public const string Id = nameof(Id);
		/// <summary>
		/// MatterId and UserId have the same texts as the members of the same names in the note
		/// class.
		/// </summary>
		public const string MatterId = nameof(MatterId);
		public const string Name = nameof(Name);
		public const string UserId = nameof(UserId);
	}

	/// <summary>
	/// The column names of the matter note record.
	/// </summary>
	internal static class note
	{
		public const string CreatedAt = nameof(CreatedAt);
		public const string CreatedAtTime = nameof(CreatedAtTime);
		public const string CreatedByUserId = nameof(CreatedByUserId);
		/// <summary>
		/// As in the document class, this member hides the System.DateTime type for code written
		/// inside the class; its text matches document.DateTime.
		/// </summary>
		public const string DateTime = nameof(DateTime);
		public const string DateTimeTime = nameof(DateTimeTime);
		/// <summary>
		/// Same text as the other Id constants in this file, apart from Columns.IdColumn.
		/// </summary>
		public const string Id = nameof(Id);
		public const string MatterId = nameof(MatterId);
		public const string Note = nameof(Note);
		public const string UserId = nameof(UserId);
	}

	/// <summary>
	/// The column names of the entity type record.
	/// </summary>
	internal static class entitytype
	{
		/// <summary>
		/// Id and Subject here share their texts with matter.Id and matter.Subject.
		/// </summary>
		public const string Id = nameof(Id);
		public const string Subject = nameof(Subject);
	}

	/// <summary>
	/// The id column that the records import with a using static.
	/// </summary>
	internal static class Columns
	{
		/// <summary>
		/// Its text is IdColumn, not Id, so a key built from it never equals the Id constants of
		/// the record classes above.
		/// </summary>
		public const string IdColumn = nameof(IdColumn);
	}

}

namespace UniversalMigrator.Extract.BelroDex.Agents
{
	/// <summary>
	/// The id parts of a contact's physical and mailing address.
	/// </summary>
	internal static class Locations
	{
		/// <summary>
		/// Mailing_SubjectId and Physical_SubjectId have different texts, which keeps the two
		/// address id parts of one contact apart.
		/// </summary>
		public const string Mailing_SubjectId = nameof(Mailing_SubjectId);
		public const string Physical_SubjectId = nameof(Physical_SubjectId);
	}

	/// <summary>
	/// The id part of a related contact.
	/// </summary>
	internal static class FeatureKeys
	{
		/// <summary>
		/// Being const, it can be used where the compiler needs a constant, such as a case label or
		/// an attribute argument.
		/// </summary>
		public const string Base_SubjectId = nameof(Base_SubjectId);
	}

	/// <summary>
	/// The role of a related contact whose role the table lacks.
	/// </summary>
	internal static class DefaultValues
	{
		/// <summary>
		/// Its text is fixed at build time; nothing at run time can replace it.
		/// </summary>
		public const string ChildRoleSubject = nameof(ChildRoleSubject);
	}

	/// <summary>
	/// The id part of a contact's note.
	/// </summary>
	internal static class NotePacketKinds
	{
		/// <summary>
		/// Default is the class's only member, so every note id part taken from this class has the
		/// same text.
		/// </summary>
		public const string Default = nameof(Default);
	}

}
