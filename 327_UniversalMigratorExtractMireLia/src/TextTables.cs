// The text of these tables (the legacy database's table and column names, labels, queries and rate
// types) is not in this repository; each constant, property or accessor gives its own name.

namespace UniversalMigrator.Extract.MireLia.Legacy
{
	/// <summary>
	/// These are the table names that the readers place after FROM in a SELECT of all columns, as
	/// the rate-class and matter-staff readers do. Since nameof supplies each value, renaming a
	/// member changes that query text too.
	/// </summary>
	internal static class TableNames
	{
		public const string Calendar = nameof(Calendar);
		public const string Code = nameof(Code);
		public const string RateClass = nameof(RateClass);
		public const string Memo = nameof(Memo);
		public const string Note = nameof(Note);
		public const string MatterParticipatingUser = nameof(MatterParticipatingUser);
	}

	/// <summary>
	/// Column names that several tables share; the rate-class reader takes its description and its
	/// created and modified date and name from here rather than from its own column class.
	/// </summary>
	internal static class FieldNames
	{
		public const string CreatedDate = nameof(CreatedDate);
		public const string CreatedName = nameof(CreatedName);
		public const string Description = nameof(Description);
		public const string ModifiedDate = nameof(ModifiedDate);
		public const string ModifiedName = nameof(ModifiedName);
	}

	/// <summary>
	/// Columns of the calendar table, read by name through the parser context like the other column
	/// classes.
	/// </summary>
	internal static class CalendarFieldNames
	{
		public const string CalendarId = nameof(CalendarId);
		public const string DocumentId = nameof(DocumentId);
		public const string EventCode = nameof(EventCode);
		public const string Location = nameof(Location);
		public const string MatterId = nameof(MatterId);
		public const string Notes = nameof(Notes);
		public const string OccurrenceDate = nameof(OccurrenceDate);
		public const string OccurrenceTime = nameof(OccurrenceTime);
		public const string StaffCode = nameof(StaffCode);
	}

	internal static class MatterFieldNames
	{
		public const string Hour = nameof(Hour);
	}

	/// <summary>
	/// Labels named after the members of the time entry that the time-activity agent reads, such as
	/// Staff, Duration and Update_At, plus BillId and IsBilled, which that agent does not use.
	/// </summary>
	internal static class Labels
	{
		public const string BillId = nameof(BillId);
		public const string Category = nameof(Category);
		public const string Created_At = nameof(Created_At);
		public const string Created_By = nameof(Created_By);
		public const string Date = nameof(Date);
		public const string Description = nameof(Description);
		public const string Duration = nameof(Duration);
		public const string HourlyRate = nameof(HourlyRate);
		public const string Id = nameof(Id);
		public const string IsBillable = nameof(IsBillable);
		public const string IsBilled = nameof(IsBilled);
		public const string Matter_Id = nameof(Matter_Id);
		public const string Staff = nameof(Staff);
		public const string TotalOverride = nameof(TotalOverride);
		public const string Update_At = nameof(Update_At);
		public const string Updated_By = nameof(Updated_By);
	}

	/// <summary>
	/// Query texts are given by methods rather than constants, so their values are not fixed at
	/// compile time. They cannot appear where a constant is required, such as an attribute argument
	/// or a switch case.
	/// </summary>
	internal static class QueryResource
	{
		public static string GetActivityCategoryTimes() => nameof(GetActivityCategoryTimes);

		public static string GetActivityTimes() => nameof(GetActivityTimes);
	}

	/// <summary>
	/// Columns of the code table: the code itself, its id, its group and its type.
	/// </summary>
	internal static class CodeFieldNames
	{
		public const string Code = nameof(Code);
		public const string CodeGroupId = nameof(CodeGroupId);
		public const string CodeId = nameof(CodeId);
		public const string CodeType = nameof(CodeType);
	}

	/// <summary>
	/// Column names that begin in lower case; since C# names are case-sensitive, created_At here
	/// and Created_At in Labels are different members.
	/// </summary>
	internal static class DB_Analysis
	{
		public const string comm_Attachments = nameof(comm_Attachments);
		public const string comm_BCC = nameof(comm_BCC);
		public const string comm_CC = nameof(comm_CC);
		public const string comm_Date_From = nameof(comm_Date_From);
		public const string comm_Id = nameof(comm_Id);
		public const string comm_Sender = nameof(comm_Sender);
		public const string comm_Subject = nameof(comm_Subject);
		public const string comm_To = nameof(comm_To);
		public const string created_At = nameof(created_At);
		public const string created_By = nameof(created_By);
		public const string matter_Id = nameof(matter_Id);
		public const string updated_At = nameof(updated_At);
		public const string updated_By = nameof(updated_By);
	}

	/// <summary>
	/// Nested by table, so Document and DocumentCategory can each carry a _QUERY member; a caller
	/// must name the table class to pick one.
	/// </summary>
	internal static class Database
	{
		internal static class Document
		{
			public const string _CHANGED_BY = nameof(_CHANGED_BY);
			public const string _CHANGED_DATE = nameof(_CHANGED_DATE);
			public const string _CREATED_BY = nameof(_CREATED_BY);
			public const string _CREATED_DATE = nameof(_CREATED_DATE);
			public const string _DESCRIPTION = nameof(_DESCRIPTION);
			public const string _DOCUMENT_CATEGORY_ID = nameof(_DOCUMENT_CATEGORY_ID);
			public const string _DOC_EXT = nameof(_DOC_EXT);
			public const string _DOC_FOLDER = nameof(_DOC_FOLDER);
			public const string _DOC_NAME = nameof(_DOC_NAME);
			public const string _DOC_SIZE = nameof(_DOC_SIZE);
			public const string _ID = nameof(_ID);
			public const string _ISDELETED = nameof(_ISDELETED);
			public const string _MATTER_ID = nameof(_MATTER_ID);
			public const string _QUERY = nameof(_QUERY);
		}

		internal static class DocumentCategory
		{
			public const string _QUERY = nameof(_QUERY);
		}
	}

	/// <summary>
	/// The rate class's own columns; its description and audit columns come from FieldNames
	/// instead.
	/// </summary>
	internal static class RateClassFieldNames
	{
		public const string Id = nameof(Id);
		public const string ReferenceCode = nameof(ReferenceCode);
	}

	internal static class MemoFieldNames
	{
		public const string Id = nameof(Id);
		public const string TableName = nameof(TableName);
		public const string Name = nameof(Name);
		public const string Parent_Id = nameof(Parent_Id);
		public const string Description = nameof(Description);
	}

	/// <summary>
	/// NoteFieldNames repeats TableName, Name, Parent_Id and Description from MemoFieldNames, but
	/// has Sequence in place of Id.
	/// </summary>
	internal static class NoteFieldNames
	{
		public const string TableName = nameof(TableName);
		public const string Name = nameof(Name);
		public const string Parent_Id = nameof(Parent_Id);
		public const string Sequence = nameof(Sequence);
		public const string Description = nameof(Description);
	}

	/// <summary>
	/// Read by the matter-staff parser: Matter_Id as a number and Staff_Id as text.
	/// </summary>
	internal static class MatterParticipatingUserFieldNames
	{
		public const string Matter_Id = nameof(Matter_Id);
		public const string Staff_Id = nameof(Staff_Id);
	}
}

namespace UniversalMigrator.Extract.MireLia.Support
{
	/// <summary>
	/// Holds code-type names by group; RateType is its one nested group.
	/// </summary>
	internal static class MireLiaCodeTypes
	{
		/// <summary>
		/// The kinds of rate that a matter names a rate class for.
		/// </summary>
		internal static class RateType
		{
			public const string Attorney = nameof(Attorney);
			public const string Paralegal = nameof(Paralegal);
			public const string Investor = nameof(Investor);
			public const string Other = nameof(Other);
		}
	}
}

namespace UniversalMigrator.Extract.MireLia.Lookups
{
	/// <summary>
	/// The names of the roles that a communication's parties hold.
	/// </summary>
	internal static partial class Messaging
	{
		/// <summary>
		/// As constants, these can serve as attribute arguments and switch cases; ExtractProfile
		/// gives two of the same names as instance properties.
		/// </summary>
		public const string CommunicationDispatchers = nameof(CommunicationDispatchers);
		public const string CommunicationEmailParticipants = nameof(CommunicationEmailParticipants);
		public const string CommunicationEmailParticipants_AccessOnly = nameof(CommunicationEmailParticipants_AccessOnly);
	}

	/// <summary>
	/// The role and kind names that the extract gives the store.
	/// </summary>
	internal sealed class ExtractProfile
	{
		/// <summary>
		/// Instance properties, so callers need an ExtractProfile object; each returns its own
		/// name, the same text as the Messaging constant of that name where one exists.
		/// </summary>
		public string CommunicationDispatchers => nameof(CommunicationDispatchers);
		public string CommunicationEmailParticipants => nameof(CommunicationEmailParticipants);
		public string CommunicationEntryOwnership => nameof(CommunicationEntryOwnership);
		public string CommunicationExportParticipants => nameof(CommunicationExportParticipants);
	}

	internal static class ExtractOutputFactory
	{
		public const string CommunicationKindCustom = nameof(CommunicationKindCustom);
	}
}

namespace UniversalMigrator.Extract.MireLia.Agents
{
	/// <summary>
	/// The prefixes that mark, in a communication's memo, the matters it is related to.
	/// </summary>
	internal static class CommunicationRelatedMatterAgent
	{
		public const string Part1 = nameof(Part1);
		public const string Part2 = nameof(Part2);
	}
}
