// The text of these tables (query texts, table and column names, and the reference codes of message
// participants) is not in this repository: each constant or property gives its own name, each
// query method its own name.
namespace UniversalMigrator.Extract.Prevail.Legacy.Properties
{
	/// <summary>
	/// The column names and query texts of the medical, message and note records.
	/// </summary>
	internal static class Resources
	{
		/// <summary>
		/// Each constant here has its own identifier as its text, so AGENT is "AGENT" and CreatedAt
		/// is "CreatedAt". A const value is compiled into every place that reads it, so a changed
		/// text takes effect only after those callers are rebuilt.
		/// </summary>
		public const string AGENT = nameof(AGENT);
		public const string ChangedAt = nameof(ChangedAt);
		public const string ChangedBy = nameof(ChangedBy);
		public const string CreatedAt = nameof(CreatedAt);
		public const string CreatedBy = nameof(CreatedBy);
		public const string DOCUMENT_ID = nameof(DOCUMENT_ID);
		public const string DateFrom = nameof(DateFrom);
		public const string DateTill = nameof(DateTill);
		public const string Description = nameof(Description);
		public const string FILE_CODE = nameof(FILE_CODE);
		public const string FilesLink = nameof(FilesLink);
		public const string ForeignId = nameof(ForeignId);
		public const string IsMatter00 = nameof(IsMatter00);
		public const string M_ID = nameof(M_ID);
		public const string MatterId = nameof(MatterId);
		public const string Matter_ID = nameof(Matter_ID);
		public const string MedicalAttachmentName = nameof(MedicalAttachmentName);
		public const string Medical_ID = nameof(Medical_ID);
		public const string RCV_OTHER_ID = nameof(RCV_OTHER_ID);
		public const string SqlListMedicalAttachments = nameof(SqlListMedicalAttachments);
		public const string SqlListMedicalRelatedMatters = nameof(SqlListMedicalRelatedMatters);
		public const string SqlListMedicals = nameof(SqlListMedicals);
		public const string SqlListMessageCommunications = nameof(SqlListMessageCommunications);
		public const string SqlListNotes = nameof(SqlListNotes);
		public const string Subject = nameof(Subject);
		public const string Type = nameof(Type);
		/// <summary>
		/// details_of_app and unique_id keep their lower-case spelling, and that spelling is their
		/// text. A case-sensitive comparison gets exactly these letters.
		/// </summary>
		public const string details_of_app = nameof(details_of_app);
		public const string unique_id = nameof(unique_id);
	}
}

namespace UniversalMigrator.Extract.Prevail.Legacy
{
	/// <summary>
	/// The tables and columns of the ledger, item type and user records.
	/// </summary>
	internal static class PREVAIL
	{
		/// <summary>
		/// One ITEMTYPE_Table is created when PREVAIL is first used, and every read returns that
		/// same instance. So PREVAIL.ITEMTYPE.TYPE reaches the column names through one shared
		/// object.
		/// </summary>
		public static ITEMTYPE_Table ITEMTYPE { get; } = new();

		/// <summary>
		/// The ITEMTYPE table: its query (as the table's text) and its columns.
		/// </summary>
		internal sealed class ITEMTYPE_Table
		{
			/// <summary>
			/// These are instance properties, read through PREVAIL.ITEMTYPE, and each get returns
			/// the same literal. For example, PREVAIL.ITEMTYPE.SUBJECT gives "SUBJECT", the same
			/// text as PREVAIL_ITEMTYPE.SUBJECT.
			/// </summary>
			public string DESCRIPTION => nameof(DESCRIPTION);
			public string SUBJECT => nameof(SUBJECT);
			public string TYPE => nameof(TYPE);

			/// <summary>
			/// Using the table where a string is wanted yields "ITEMTYPE". The operator never reads
			/// its argument, so a null ITEMTYPE_Table still converts to that text and does not
			/// throw.
			/// </summary>
			public static implicit operator string(ITEMTYPE_Table Table) => nameof(ITEMTYPE);
		}

		/// <summary>
		/// LEDGER follows the ITEMTYPE pattern: one shared LEDGER_Table instance, created with the
		/// PREVAIL class.
		/// </summary>
		public static LEDGER_Table LEDGER { get; } = new();

		/// <summary>
		/// The LEDGER table: its query (as the table's text) and its columns.
		/// </summary>
		internal sealed class LEDGER_Table
		{
			/// <summary>
			/// These twelve columns have the same names, and so the same texts, as the matching
			/// constants of the static LEDGER class below. PREVAIL.LEDGER.RATE and LEDGER.RATE both
			/// give "RATE".
			/// </summary>
			public string CATEGORY => nameof(CATEGORY);
			public string DATE => nameof(DATE);
			public string DATE_DATETIME => nameof(DATE_DATETIME);
			public string DESCRIPTION => nameof(DESCRIPTION);
			public string DURATION => nameof(DURATION);
			public string FILES => nameof(FILES);
			public string INVOICE_ID => nameof(INVOICE_ID);
			public string MATTER_ID => nameof(MATTER_ID);
			public string RATE => nameof(RATE);
			public string TOTAL => nameof(TOTAL);
			public string USER_ID => nameof(USER_ID);
			public string _ID => nameof(_ID);

			/// <summary>
			/// Converts to "LEDGER" whatever instance is passed. That text is also the simple name
			/// of the static LEDGER class declared further down.
			/// </summary>
			public static implicit operator string(LEDGER_Table Table) => nameof(LEDGER);
		}

		/// <summary>
		/// USER is a nested static class, unlike ITEMTYPE and LEDGER. Its names are consts reached
		/// as PREVAIL.USER.CREATED_AT, and nothing converts from it to a table text.
		/// </summary>
		internal static class USER
		{
			/// <summary>
			/// These four audit names carry the same texts as the audit columns of HISTORY,
			/// EVIDENCE and TABLE.DEFAULT, for example "CREATED_BY".
			/// </summary>
			public const string CREATED_AT = nameof(CREATED_AT);
			public const string CREATED_BY = nameof(CREATED_BY);
			public const string UPDATED_AT = nameof(UPDATED_AT);
			public const string UPDATED_BY = nameof(UPDATED_BY);
		}
	}

	/// <summary>
	/// The ledger entry types.
	/// </summary>
	internal static class PREVAIL_LEDGER
	{
		/// <summary>
		/// The three entry types have distinct texts: "COST_ENTRY", "FEE_ENTRY" and "TIME_ENTRY". A
		/// comparison against one of them matches only that kind.
		/// </summary>
		public const string COST_ENTRY = nameof(COST_ENTRY);
		public const string FEE_ENTRY = nameof(FEE_ENTRY);
		public const string TIME_ENTRY = nameof(TIME_ENTRY);
	}

	/// <summary>
	/// The item types.
	/// </summary>
	internal static class PREVAIL_ITEMTYPE
	{
		public const string EXPENSE_ACTIVITYTEMPLATE = nameof(EXPENSE_ACTIVITYTEMPLATE);
		public const string FEE_ACTIVITYTEMPLATE = nameof(FEE_ACTIVITYTEMPLATE);
		public const string MATTERSTAGE = nameof(MATTERSTAGE);
		/// <summary>
		/// SUBJECT gives "SUBJECT", equal to PREVAIL.ITEMTYPE.SUBJECT. An item type and a column
		/// with that spelling cannot be told apart by value.
		/// </summary>
		public const string SUBJECT = nameof(SUBJECT);
		public const string TIME_ACTIVITYTEMPLATE = nameof(TIME_ACTIVITYTEMPLATE);
	}

	/// <summary>
	/// The table of a history entry's related matters.
	/// </summary>
	internal static class RELATED
	{
		/// <summary>
		/// RELATED.MATTER has the same shape as the tables in PREVAIL: a shared table object,
		/// instance column properties, and a conversion to the table's text.
		/// </summary>
		public static MATTER_Table MATTER { get; } = new();

		/// <summary>
		/// The MATTER table: its query (as the table's text) and its columns.
		/// </summary>
		internal sealed class MATTER_Table
		{
			public string MATTER_ID => nameof(MATTER_ID);
			public string _ID => nameof(_ID);

			/// <summary>
			/// Converts to "MATTER" for any instance passed, null included, since the argument is
			/// never read.
			/// </summary>
			public static implicit operator string(MATTER_Table Table) => nameof(MATTER);
		}
	}

	/// <summary>
	/// The tables and columns of the history entries and their attachments.
	/// </summary>
	internal static class HISTORY
	{
		/// <summary>
		/// HISTORY and EVIDENCE name several fields alike (ID, MATTER_ID, FILES, DESCRIPTION and
		/// the audit columns), so those constants carry equal text. History.Parser reads only
		/// HISTORY names and Evidence.Parser only EVIDENCE names, which ties each record to its own
		/// table.
		/// </summary>
		public const string ATTACHMENT = nameof(ATTACHMENT);
		public const string ATTACHMENT_LIST = nameof(ATTACHMENT_LIST);
		public const string CREATED_AT = nameof(CREATED_AT);
		public const string CREATED_BY = nameof(CREATED_BY);
		public const string DATE = nameof(DATE);
		public const string DESCRIPTION = nameof(DESCRIPTION);
		public const string DURATION = nameof(DURATION);
		public const string FILES = nameof(FILES);
		public const string ID = nameof(ID);
		/// <summary>
		/// History.Parser reads IS_DELETED with TryParseBool into a non-nullable Boolean, and reads
		/// DURATION as an ISO 8601 time span into a nullable TimeSpan.
		/// </summary>
		public const string IS_DELETED = nameof(IS_DELETED);
		public const string IS_EMAIL = nameof(IS_EMAIL);
		/// <summary>
		/// LIST is the query that History.ListAsync hands to LegacyParser.ListAsync together with
		/// the History parser.
		/// </summary>
		public const string LIST = nameof(LIST);
		public const string MATTER_ID = nameof(MATTER_ID);
		public const string SUBJECT = nameof(SUBJECT);
		public const string TYPE = nameof(TYPE);
		public const string UPDATED_AT = nameof(UPDATED_AT);
		public const string UPDATED_BY = nameof(UPDATED_BY);
	}

	/// <summary>
	/// The tables and columns of the evidence entries, their attachments and their matters.
	/// </summary>
	internal static class EVIDENCE
	{
		/// <summary>
		/// Evidence_Attachment.ListAsync passes ATTACHMENT as the query and ATTACHMENT_LIST to the
		/// shared attachment parser. It then copies each Attachment's five fields into an
		/// Evidence_Attachment.
		/// </summary>
		public const string ATTACHMENT = nameof(ATTACHMENT);
		public const string ATTACHMENT_LIST = nameof(ATTACHMENT_LIST);
		public const string CREATED_AT = nameof(CREATED_AT);
		public const string CREATED_BY = nameof(CREATED_BY);
		/// <summary>
		/// Evidence.Parser reads all five date columns with TryParseDateOnly followed by OldIsNull,
		/// giving nullable DateOnly values.
		/// </summary>
		public const string DATE_FROM = nameof(DATE_FROM);
		public const string DATE_RECEIVED = nameof(DATE_RECEIVED);
		public const string DATE_REQUESTED = nameof(DATE_REQUESTED);
		public const string DATE_SUBMITTED = nameof(DATE_SUBMITTED);
		public const string DATE_TILL = nameof(DATE_TILL);
		public const string DESCRIPTION = nameof(DESCRIPTION);
		/// <summary>
		/// FILES is split on semicolons and deduplicated ignoring case. A cell "a.pdf;;A.PDF;b.doc"
		/// leaves two files, "a.pdf" and "b.doc", because Distinct keeps the first spelling it
		/// meets.
		/// </summary>
		public const string FILES = nameof(FILES);
		public const string ID = nameof(ID);
		/// <summary>
		/// LIST feeds both Evidence.ListAsync and Evidence_Related_Matter.ListAsync. The latter
		/// reads ID twice, once as the link's Id and once as EvidenceId, so each evidence row
		/// yields one link whose two ids match.
		/// </summary>
		public const string LIST = nameof(LIST);
		public const string MATTER_ID = nameof(MATTER_ID);
		public const string SUBJECT = nameof(SUBJECT);
		public const string TYPE = nameof(TYPE);
		public const string UPDATED_AT = nameof(UPDATED_AT);
		public const string UPDATED_BY = nameof(UPDATED_BY);
	}

	/// <summary>
	/// The attachment tables of the ledger entries.
	/// </summary>
	internal static class LEDGER
	{
		/// <summary>
		/// Unlike PREVAIL.LEDGER, these are consts on a static class, and they add the two
		/// attachment names. The twelve shared column names carry the same text as the table
		/// object's properties.
		/// </summary>
		public const string ATTACHMENT = nameof(ATTACHMENT);
		public const string ATTACHMENT_LIST = nameof(ATTACHMENT_LIST);
		public const string CATEGORY = nameof(CATEGORY);
		public const string DATE = nameof(DATE);
		public const string DATE_DATETIME = nameof(DATE_DATETIME);
		public const string DESCRIPTION = nameof(DESCRIPTION);
		public const string DURATION = nameof(DURATION);
		public const string FILES = nameof(FILES);
		public const string INVOICE_ID = nameof(INVOICE_ID);
		public const string MATTER_ID = nameof(MATTER_ID);
		public const string RATE = nameof(RATE);
		public const string TOTAL = nameof(TOTAL);
		public const string USER_ID = nameof(USER_ID);
		public const string _ID = nameof(_ID);
	}

	/// <summary>
	/// The columns and query of the office, practice area and process tables.
	/// </summary>
	internal static class TABLE
	{
		/// <summary>
		/// GetSelectCommand is a method, not a const. Its text "GetSelectCommand" is produced at
		/// run time, so it cannot appear in attribute arguments or case labels as the constants
		/// can.
		/// </summary>
		public static string GetSelectCommand() => nameof(GetSelectCommand);
		internal static class COLUMN
		{
			/// <summary>
			/// COLUMN and DEFAULT both define CREATED_AT, ID and UPDATED_AT with equal text, so
			/// either class gives the same name for those three.
			/// </summary>
			public const string CREATED_AT = nameof(CREATED_AT);
			public const string ID = nameof(ID);
			public const string IS_ACTIVE = nameof(IS_ACTIVE);
			public const string IS_STATUTE = nameof(IS_STATUTE);
			public const string LEVEL = nameof(LEVEL);
			public const string LEVEL_NEXT = nameof(LEVEL_NEXT);
			public const string NAME = nameof(NAME);
			public const string NEXT_PROCESS_ENTRY_STEP_ID = nameof(NEXT_PROCESS_ENTRY_STEP_ID);
			public const string OUTCOME = nameof(OUTCOME);
			public const string PRACTICE_AREA_ID = nameof(PRACTICE_AREA_ID);
			public const string PROCESS_ENTRY_ID = nameof(PROCESS_ENTRY_ID);
			public const string SUBJECT = nameof(SUBJECT);
			public const string TYPE = nameof(TYPE);
			public const string UPDATED_AT = nameof(UPDATED_AT);
			public const string URL = nameof(URL);
		}

		/// <summary>
		/// DEFAULT adds CREATED_BY and UPDATED_BY to the three names it shares with COLUMN.
		/// </summary>
		internal static class DEFAULT
		{
			public const string CREATED_AT = nameof(CREATED_AT);
			public const string CREATED_BY = nameof(CREATED_BY);
			public const string ID = nameof(ID);
			public const string UPDATED_AT = nameof(UPDATED_AT);
			public const string UPDATED_BY = nameof(UPDATED_BY);
		}
	}

	/// <summary>
	/// The query and column names of the employment records.
	/// </summary>
	internal static class Schemas
	{
		/// <summary>
		/// A name in Schemas is read through its group, as in Schemas.Common.ID, which gives "ID".
		/// </summary>
		internal static class Common
		{
			public const string ACTIVE_USER = nameof(ACTIVE_USER);
			public const string AMENDEDBY = nameof(AMENDEDBY);
			/// <summary>
			/// AMMENDMENTDATE's text is exactly that spelling, and it differs from AMENDEDBY above.
			/// </summary>
			public const string AMMENDMENTDATE = nameof(AMMENDMENTDATE);
			public const string CREATIONDATE = nameof(CREATIONDATE);
			public const string DATEFROM = nameof(DATEFROM);
			public const string DATEUNTIL = nameof(DATEUNTIL);
			public const string DESCR = nameof(DESCR);
			public const string FILES = nameof(FILES);
			public const string ID = nameof(ID);
			public const string TITLE = nameof(TITLE);
		}

		internal static class Employment
		{
			public const string DURATION = nameof(DURATION);
			public const string DUTIES = nameof(DUTIES);
			public const string EMPRECEIVEDATE = nameof(EMPRECEIVEDATE);
			public const string EMPREQUEDATE = nameof(EMPREQUEDATE);
			public const string EMPSUBMITDATE = nameof(EMPSUBMITDATE);
			public const string EmploymentID = nameof(EmploymentID);
			public const string OCCUPATION = nameof(OCCUPATION);
			public const string SALARY = nameof(SALARY);
			public const string WORKLOAD = nameof(WORKLOAD);
		}

		internal static class Legacy_Common
		{
			public const string MatterID = nameof(MatterID);
		}

		/// <summary>
		/// Legacy_Employment.Select and Legacy_Employment_Attachment.Select both give "Select", so
		/// the two queries have equal text.
		/// </summary>
		internal static class Legacy_Employment
		{
			public const string CAREERCURRENT = nameof(CAREERCURRENT);
			public const string Select = nameof(Select);
		}

		internal static class Legacy_Employment_Attachment
		{
			public const string Select = nameof(Select);
		}

		/// <summary>
		/// Query sits on Schemas itself, after the nested groups, and gives "Query".
		/// </summary>
		public const string Query = nameof(Query);
	}

	/// <summary>
	/// The reference codes of a text message's participants.
	/// </summary>
	internal static class CommunicationPermissions
	{
		/// <summary>
		/// CreatedBy here equals Legacy.Properties.Resources.CreatedBy and Globals.CreatedBy; all
		/// three are "CreatedBy".
		/// </summary>
		public const string CreatedBy = nameof(CreatedBy);
		public const string PhonesFrom = nameof(PhonesFrom);

	}

	/// <summary>
	/// The column names of the calendar and attachment records.
	/// </summary>
	internal static class Ids
	{
		public const string C = nameof(C);
		public const string C1 = nameof(C1);
		public const string C_ChangedAt = nameof(C_ChangedAt);
		public const string C_ChangedBy = nameof(C_ChangedBy);
		public const string C_Employee = nameof(C_Employee);
		public const string C_EndDate = nameof(C_EndDate);
		public const string C_EndTime = nameof(C_EndTime);
		public const string C_Location = nameof(C_Location);
		public const string C_Matter = nameof(C_Matter);
		public const string C_Private = nameof(C_Private);
		public const string C_Room = nameof(C_Room);
		public const string C_StartDate = nameof(C_StartDate);
		public const string C_StartTime = nameof(C_StartTime);
		public const string C_Subject = nameof(C_Subject);
		public const string C_TimeZone = nameof(C_TimeZone);
		public const string C_TypeString = nameof(C_TypeString);
		public const string D = nameof(D);
		public const string D_AccessID = nameof(D_AccessID);
		public const string D_NameFirst = nameof(D_NameFirst);
		public const string D_NameLast = nameof(D_NameLast);
		public const string Ex_Part_Contact = nameof(Ex_Part_Contact);
		public const string Ex_Part_Users = nameof(Ex_Part_Users);
		public const string I = nameof(I);
		public const string M_CreatedAt = nameof(M_CreatedAt);
		public const string M_CreatedBy = nameof(M_CreatedBy);
		public const string M_Deleted = nameof(M_Deleted);
		public const string M_IsArchived = nameof(M_IsArchived);
		public const string M_Search_Title = nameof(M_Search_Title);
		public const string M_TEMP = nameof(M_TEMP);
		public const string P_Id = nameof(P_Id);
		public const string UG = nameof(UG);
		public const string UG_Abbrev = nameof(UG_Abbrev);
		public const string UG_AccessUN = nameof(UG_AccessUN);
		public const string UG_Id = nameof(UG_Id);
		public const string UG_Initial = nameof(UG_Initial);
	}

	/// <summary>
	/// The column names that the text message and task records share.
	/// </summary>
	internal static class PrevailCommon
	{
		/// <summary>
		/// PrevailCommon.Id gives "Id", which differs in case from the "ID" of HISTORY, EVIDENCE
		/// and TABLE. A case-sensitive comparison treats them as different names.
		/// </summary>
		public const string Deleted = nameof(Deleted);
		public const string File = nameof(File);
		public const string Id = nameof(Id);
		public const string Login = nameof(Login);
	}
}

/// <summary>
/// The column names of the matter participant and process records.
/// </summary>
internal static class Globals
{
	/// <summary>
	/// Globals is declared outside every namespace block, so it belongs to the global namespace. It
	/// is reachable from the namespaces here without a using directive.
	/// </summary>
	public const string AdditionalInformation = nameof(AdditionalInformation);
	/// <summary>
	/// Comma's text is the five-letter word "Comma", not a ',' character.
	/// </summary>
	public const string Comma = nameof(Comma);
	public const string CompleteFlag = nameof(CompleteFlag);
	public const string ContactGuid = nameof(ContactGuid);
	public const string CreatedAt = nameof(CreatedAt);
	public const string CreatedBy = nameof(CreatedBy);
	public const string CurrentFlag = nameof(CurrentFlag);
	public const string Description = nameof(Description);
	public const string EntryGuid = nameof(EntryGuid);
	public const string IsClient = nameof(IsClient);
	public const string Level = nameof(Level);
	public const string MatterGuid = nameof(MatterGuid);
	public const string Opposes = nameof(Opposes);
	public const string Outcome = nameof(Outcome);
	public const string ParticipantType = nameof(ParticipantType);
	public const string PlannedDate = nameof(PlannedDate);
	public const string PlannedDateTime = nameof(PlannedDateTime);
	public const string ProgramEntryStepGuid = nameof(ProgramEntryStepGuid);
	public const string ProgramGuid = nameof(ProgramGuid);
	public const string Subject = nameof(Subject);
	public const string UpdatedAt = nameof(UpdatedAt);
	public const string UpdatedBy = nameof(UpdatedBy);
	public const string Upload_ID = nameof(Upload_ID);
}

namespace UniversalMigrator.Extract.Prevail.Common
{
	/// <summary>
	/// The names of an employment's fields and participants.
	/// </summary>
	internal static class Resources
	{
		/// <summary>
		/// This Resources shares its simple name with Legacy.Properties.Resources. A file that
		/// imports both namespaces must qualify which one it means.
		/// </summary>
		public const string Employment_CreatedBy = nameof(Employment_CreatedBy);
		public const string Employment_DateFrom = nameof(Employment_DateFrom);
		public const string Employment_DateTill = nameof(Employment_DateTill);
		public const string Employment_Duties = nameof(Employment_Duties);
		public const string Employment_Occupation = nameof(Employment_Occupation);
		public const string Employment_Salary = nameof(Employment_Salary);
		public const string Employment_Title = nameof(Employment_Title);
		public const string Employment_UpdatedBy = nameof(Employment_UpdatedBy);
		public const string Employment_Workload = nameof(Employment_Workload);
		/// <summary>
		/// Gender_Notes gives "Gender_Notes" and, unlike its neighbours, has no Employment_ prefix.
		/// </summary>
		public const string Gender_Notes = nameof(Gender_Notes);
	}
}

namespace UniversalMigrator.Extract.Prevail
{
	/// <summary>
	/// The id suffix and subject of a contact's note.
	/// </summary>
	internal static class ContactNoteTexts
	{
		/// <summary>
		/// This extension block on Include_ContactNote lets Suffix and Subject be read like
		/// instance properties of an include, as in include.Suffix. They are still members of
		/// ContactNoteTexts.
		/// </summary>
		extension(UniversalMigrator.Agents.Include_ContactNote This)
		{
			// Suffix returns "Suffix" for every include, since its body never reads This.
			public string Suffix => "Suffix";

			// Subject likewise returns "Subject" whatever include it is read from.
			public string Subject => "Subject";
		}
	}

	/// <summary>
	/// The readable names of the agents, and the query texts and column names of the user records.
	/// </summary>
	internal static class Strings
	{
		/// <summary>
		/// The agent names are consts, so they can be used in attributes and case labels; NoteAgent
		/// gives "NoteAgent".
		/// </summary>
		public const string CalendarEntryAgent = nameof(CalendarEntryAgent);
		public const string ContactAgent = nameof(ContactAgent);
		public const string ContactExtraAddressAgent = nameof(ContactExtraAddressAgent);
		public const string CustomFieldDefinitionAgent = nameof(CustomFieldDefinitionAgent);
		public const string HistoryAttachmentAgent = nameof(HistoryAttachmentAgent);
		public const string LedgerAgent = nameof(LedgerAgent);
		public const string MatterAgent = nameof(MatterAgent);
		public const string MatterParticipatingContactAgent = nameof(MatterParticipatingContactAgent);
		public const string NoteAgent = nameof(NoteAgent);
		public const string PracticeAreaAgent = nameof(PracticeAreaAgent);
		public const string StaticDataAgent = nameof(StaticDataAgent);
		public const string TaskEntryAgent = nameof(TaskEntryAgent);
		public const string UserAgent = nameof(UserAgent);

		/// <summary>
		/// These are methods that return their own names: UserListQuery() returns "UserListQuery".
		/// Each call returns the same literal.
		/// </summary>
		public static string ParticipatingReferenceCodeColumn() => nameof(ParticipatingReferenceCodeColumn);
		public static string ParticipatingUserIdColumn() => nameof(ParticipatingUserIdColumn);
		public static string UserActiveColumn() => nameof(UserActiveColumn);
		public static string UserCategoryIdColumn() => nameof(UserCategoryIdColumn);
		public static string UserCategoryListQuery() => nameof(UserCategoryListQuery);
		public static string UserCategoryParticipatingUserListQuery() => nameof(UserCategoryParticipatingUserListQuery);
		public static string UserDeletedColumn() => nameof(UserDeletedColumn);
		public static string UserEmailColumn() => nameof(UserEmailColumn);
		public static string UserFirstNameColumn() => nameof(UserFirstNameColumn);
		public static string UserFullNameColumn() => nameof(UserFullNameColumn);
		public static string UserIdColumn() => nameof(UserIdColumn);
		public static string UserInitialsColumn() => nameof(UserInitialsColumn);
		public static string UserLastNameColumn() => nameof(UserLastNameColumn);
		public static string UserListQuery() => nameof(UserListQuery);
		public static string UserMiddleNameColumn() => nameof(UserMiddleNameColumn);
		public static string UserNotesColumn() => nameof(UserNotesColumn);
		public static string UserPhone1Column() => nameof(UserPhone1Column);
		public static string UserPhone2Column() => nameof(UserPhone2Column);
		public static string UserPhone3Column() => nameof(UserPhone3Column);
		public static string UserPhone4Column() => nameof(UserPhone4Column);
		public static string UserPhone5Column() => nameof(UserPhone5Column);
		public static string UserPrefixColumn() => nameof(UserPrefixColumn);
		public static string UserRateColumn() => nameof(UserRateColumn);
		public static string UserSuffixColumn() => nameof(UserSuffixColumn);
		public static string UserTitleColumn() => nameof(UserTitleColumn);
		public static string UserWebsiteColumn() => nameof(UserWebsiteColumn);
	}

	/// <summary>
	/// The names of a matter's note, custom field and participant roles.
	/// </summary>
	internal static class Name
	{
		/// <summary>
		/// Each name is a method returning its own name, so Onset_Date() returns "Onset_Date",
		/// underscore included.
		/// </summary>
		public static string Hearing() => nameof(Hearing);
		public static string Notes() => nameof(Notes);
		public static string Onset_Date() => nameof(Onset_Date);
	}

	/// <summary>
	/// The reference codes of a communication's sender and recipient.
	/// </summary>
	internal static class Roles
	{
		/// <summary>
		/// From and To give "From" and "To". The two texts differ, so sender and recipient never
		/// share a code.
		/// </summary>
		public const string From = nameof(From);
		public const string To = nameof(To);
	}

	/// <summary>
	/// The id (and type) that a record without a matter is put under.
	/// </summary>
	internal static class PacketIds
	{
		public const string MatterOrProject = nameof(MatterOrProject);
	}

	/// <summary>
	/// The id of the staff user that a record without its own user is put under.
	/// </summary>
	internal static class StaffUser
	{
		/// <summary>
		/// The text is the whole name, "Id_TwoCharacterInitials".
		/// </summary>
		public const string Id_TwoCharacterInitials = nameof(Id_TwoCharacterInitials);
	}

	/// <summary>
	/// The user that a task completed by no one is put under.
	/// </summary>
	internal static class AgentDefaults
	{
		public const string UserId = nameof(UserId);
	}

	/// <summary>
	/// The custom fields that the static data checks.
	/// </summary>
	internal static class VerifyPrimitives
	{
		public const string CustomFieldSolDateName = nameof(CustomFieldSolDateName);
	}

	/// <summary>
	/// The id prefix of a ledger entry's participants.
	/// </summary>
	internal static class Utils
	{
		internal static class Models
		{
			internal static class Utility
			{
				/// <summary>
				/// IdPrefix is reached through three nested classes, as
				/// Utils.Models.Utility.IdPrefix, and its text is "IdPrefix".
				/// </summary>
				public const string IdPrefix = nameof(IdPrefix);
			}
		}
	}
}
