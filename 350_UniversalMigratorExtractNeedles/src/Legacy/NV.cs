// The text of these tables (the legacy database's queries, column names and stored values, the
// agents' default texts and role, and the custom field and preset names) is not in this repository;
// each constant, property and accessor of the string table gives its own name.

namespace UniversalMigrator.Extract.Needles.Legacy.NV.MatterValuePayment
{
	/// <summary>
	/// Name tables that the legacy record parsers and agents look up: column names, query keys,
	/// default texts, a closed status, gender values and custom field names. Parsers such as
	/// TaskEntry pass a column constant to the data reader context to pick a value, and pass the
	/// SQL member to LegacyParser.ListAsync as the query. Because every value comes from nameof,
	/// renaming a member changes its text as well. NV.TaskEntry.TaskEntry.Due_Date reads the column
	/// "Due_Date", and once renamed it would read another column. Each table sits in its own
	/// namespace under NV with a class of the same name, which is why callers write the name twice.
	/// </summary>
	internal static class MatterValuePayment
	{
		/// <summary>
		/// All five SQL constants in this file hold the same text, "SQL".
		/// </summary>
		public const string SQL = nameof(SQL);
		public const string Id = nameof(Id);
		public const string MatterValue_Id = nameof(MatterValue_Id);
		public const string DueToFirm_MatterValue_Id = nameof(DueToFirm_MatterValue_Id);
		public const string Amount = nameof(Amount);
		public const string Paid_By = nameof(Paid_By);
		public const string Paid_To = nameof(Paid_To);
		public const string Paid_At = nameof(Paid_At);
		public const string Check_ReferenceCode = nameof(Check_ReferenceCode);
		public const string Accounting_ReferenceCode = nameof(Accounting_ReferenceCode);
	}
}

namespace UniversalMigrator.Extract.Needles.Legacy.NV.TaskEntry
{
	internal static class TaskEntry
	{
		/// <summary>
		/// TaskEntry.ListAsync hands this to LegacyParser.ListAsync as the query to run.
		/// </summary>
		public const string SQL = nameof(SQL);
		/// <summary>
		/// Read together with Location: the task parser forms its (ItemId, LocationId) key from the
		/// two, with the item id first.
		/// </summary>
		public const string Id = nameof(Id);
		public const string Location = nameof(Location);
		/// <summary>
		/// In the task parser, ZeroIsNull turns a 0 in this column into a null MatterId.
		/// </summary>
		public const string MatterId = nameof(MatterId);
		public const string MatCode = nameof(MatCode);
		public const string Code = nameof(Code);
		public const string Description = nameof(Description);
		public const string Status = nameof(Status);
		/// <summary>
		/// Due_Date, Case_Closed and Date_Modified_Local all pass through OldIsNull before they
		/// reach the record.
		/// </summary>
		public const string Due_Date = nameof(Due_Date);
		public const string Case_Closed = nameof(Case_Closed);
		/// <summary>
		/// Staff_Assigned and Staff_Modified are read as plain strings, not as numeric ids.
		/// </summary>
		public const string Staff_Assigned = nameof(Staff_Assigned);
		public const string Staff_Modified = nameof(Staff_Modified);
		public const string Date_Modified_Local = nameof(Date_Modified_Local);
	}
}

namespace UniversalMigrator.Extract.Needles.Legacy.NV.MatterValueCode
{
	/// <summary>
	/// Holds a query key plus three columns; unlike the other NV tables, this one has no Id member.
	/// </summary>
	internal static class MatterValueCode
	{
		public const string SQL = nameof(SQL);
		public const string ReferenceCode = nameof(ReferenceCode);
		public const string Subject = nameof(Subject);
		public const string Type = nameof(Type);
	}
}

namespace UniversalMigrator.Extract.Needles.Legacy.NV.MatterValueNote
{
	internal static class MatterValueNote
	{
		public const string SQL = nameof(SQL);
		public const string Id = nameof(Id);
		public const string Staff_Id = nameof(Staff_Id);
		public const string MatterValue_Id = nameof(MatterValue_Id);
		public const string Topic = nameof(Topic);
		public const string Description = nameof(Description);
		public const string Date = nameof(Date);
		public const string Date_Local = nameof(Date_Local);
		public const string Created_At = nameof(Created_At);
		public const string Updated_At = nameof(Updated_At);
		/// <summary>
		/// The lower-case "id" ending is part of the text, because nameof copies the identifier's
		/// case exactly.
		/// </summary>
		public const string Created_By_Staff_id = nameof(Created_By_Staff_id);
		public const string Updated_By_Staff_id = nameof(Updated_By_Staff_id);
	}
}

namespace UniversalMigrator.Extract.Needles.Legacy.NV.User
{
	internal static class User
	{
		public const string SQL = nameof(SQL);
		public const string Id = nameof(Id);
		public const string FullName = nameof(FullName);
		public const string Email = nameof(Email);
		public const string IsActive = nameof(IsActive);
	}
}

namespace UniversalMigrator.Extract.Needles.Legacy
{
	/// <summary>
	/// Column names that the note, matter value and participant rows read.
	/// </summary>
	internal static class Ns
	{
		/// <summary>
		/// Shared column names with no table prefix; any row type reaches them as Ns.Name.
		/// </summary>
		public const string DateCreatedAsDateTime = nameof(DateCreatedAsDateTime);
		public const string DateUpdatedAsDateTime = nameof(DateUpdatedAsDateTime);
		public const string DocRef = nameof(DocRef);
		public const string EntityLocaltionId = nameof(EntityLocaltionId);
		public const string FileAlias = nameof(FileAlias);
		public const string FileClosed = nameof(FileClosed);
		public const string FileItemFileId = nameof(FileItemFileId);
		public const string FileOpened = nameof(FileOpened);
		public const string FileResponsible = nameof(FileResponsible);
		public const string FileType = nameof(FileType);
		public const string IsClient = nameof(IsClient);
		/// <summary>
		/// ItemFileID and ItemFileId differ only in the case of the final letter, so their texts
		/// differ the same way and each names a distinct string.
		/// </summary>
		public const string ItemFileID = nameof(ItemFileID);
		public const string ItemFileId = nameof(ItemFileId);
		public const string ItemFileWarnici = nameof(ItemFileWarnici);
		public const string ItemId = nameof(ItemId);
		public const string Letters = nameof(Letters);
		public const string LocationId = nameof(LocationId);
		public const string ManualBalance = nameof(ManualBalance);
		public const string ManualTotal = nameof(ManualTotal);
		public const string NoteEnteredDate = nameof(NoteEnteredDate);
		public const string NoteEnteredTime = nameof(NoteEnteredTime);
		public const string NoteText = nameof(NoteText);
		public const string RelshipCode1 = nameof(RelshipCode1);
		public const string RelshipCode2 = nameof(RelshipCode2);
		public const string UpdatedBy = nameof(UpdatedBy);
		public const string UserId = nameof(UserId);
	}

	/// <summary>
	/// The contact query and the column names that the contact row reads.
	/// </summary>
	internal static class Get
	{
		/// <summary>
		/// The query key here is named Sql, while the NV tables use SQL, so callers must match each
		/// spelling.
		/// </summary>
		internal static class ItemsHistory
		{
			public const string Sql = nameof(Sql);
			public const string ID = nameof(ID);
			public const string LocationID = nameof(LocationID);
			public const string DateCreated = nameof(DateCreated);
			public const string DateModified = nameof(DateModified);
			public const string StaffCreated = nameof(StaffCreated);
			public const string StaffModified = nameof(StaffModified);
			public const string IsOrganization = nameof(IsOrganization);
			public const string Firstname = nameof(Firstname);
			public const string Name = nameof(Name);
			public const string Prefix = nameof(Prefix);
			public const string Suffix = nameof(Suffix);
			public const string Middlenames = nameof(Middlenames);
			public const string AKAFirstname = nameof(AKAFirstname);
			public const string AKALastname = nameof(AKALastname);
			public const string AKAName = nameof(AKAName);
			/// <summary>
			/// Each phone column is paired with an Ext column of the same stem, and Phone1 to
			/// Phone5 follow that pattern.
			/// </summary>
			public const string HomePhone = nameof(HomePhone);
			public const string HomePhoneExt = nameof(HomePhoneExt);
			public const string WorkPhone = nameof(WorkPhone);
			public const string WorkPhoneExt = nameof(WorkPhoneExt);
			public const string FaxNumber = nameof(FaxNumber);
			public const string FaxNumberExt = nameof(FaxNumberExt);
			public const string Beeper = nameof(Beeper);
			public const string BeeperExt = nameof(BeeperExt);
			public const string MobilePhone = nameof(MobilePhone);
			public const string MobilePhoneExt = nameof(MobilePhoneExt);
			public const string Phone1 = nameof(Phone1);
			public const string Phone1Ext = nameof(Phone1Ext);
			public const string Phone2 = nameof(Phone2);
			public const string Phone2Ext = nameof(Phone2Ext);
			public const string Phone3 = nameof(Phone3);
			public const string Phone3Ext = nameof(Phone3Ext);
			public const string Phone4 = nameof(Phone4);
			public const string Phone4Ext = nameof(Phone4Ext);
			public const string Phone5 = nameof(Phone5);
			public const string Phone5Ext = nameof(Phone5Ext);
			public const string EmailAddress = nameof(EmailAddress);
			public const string EmailAddress2 = nameof(EmailAddress2);
			public const string EmailAddress3 = nameof(EmailAddress3);
			public const string WebPage = nameof(WebPage);
			public const string WebPage2 = nameof(WebPage2);
			public const string WebPage3 = nameof(WebPage3);
			public const string SocialSecurityNumber = nameof(SocialSecurityNumber);
			public const string TaxResidence = nameof(TaxResidence);
			public const string DateOfBirth = nameof(DateOfBirth);
			public const string DateOfDeath = nameof(DateOfDeath);
			public const string IsDeceased = nameof(IsDeceased);
			public const string Sex = nameof(Sex);
			public const string Race = nameof(Race);
			public const string BarNumber = nameof(BarNumber);

			/// <summary>
			/// Holds the values of the IsOrganization column, nested under its table; the text of
			/// Yes is "Yes".
			/// </summary>
			internal static class IsOrganizationValues
			{
				public const string Yes = nameof(Yes);
			}
		}
	}

	partial record Matter
	{
		/// <summary>
		/// The status text of a closed case.
		/// </summary>
		public const string Status_Closed = nameof(Status_Closed);
	}
}

namespace UniversalMigrator.Extract.Needles
{
	/// <summary>
	/// Texts that the agents give where a row has none: the note and staff of a case, and the id of
	/// the note made from a case's special note.
	/// </summary>
	internal static class Constants
	{
		public const string DefaultNote = nameof(DefaultNote);
		public const string SystematicNoteId = nameof(SystematicNoteId);
	}

	/// <summary>
	/// The role of a participant whose link names none.
	/// </summary>
	internal static class ParticipatingEntityRoles
	{
		public const string None = nameof(None);
	}

	partial class Agent<TData, TOptions>
	{
		/// <summary>
		/// The gender values as the legacy contacts store them.
		/// </summary>
		protected static string Gender_Male => nameof(Gender_Male);

		/// <summary>
		/// These are static properties rather than constants, so they can't appear in const
		/// contexts such as case labels, although the text is still the name.
		/// </summary>
		protected static string Gender_Female => nameof(Gender_Female);
	}

	/// <summary>
	/// The names under which the gender presets are stored.
	/// </summary>
	internal static class ContactCustomFieldPresetNames
	{
		/// <summary>
		/// An extension block on Include_ContactCustomFieldPreset: each member becomes an instance
		/// property of any Include value, so Include.Gender_Male yields "Gender_Male".
		/// </summary>
		extension(UniversalMigrator.Agents.Include_ContactCustomFieldPreset Include)
		{
			// This is literal text rather than nameof, yet it equals the agent's Gender_Male text;
			// renaming this property leaves its text unchanged.
			public string Gender_Male => "Gender_Male";

			public string Gender_Female => "Gender_Female";
		}
	}
}

namespace Resources
{
	/// <summary>
	/// The names of the contact custom fields for experts, their specialty and code.
	/// </summary>
	internal static class StringTable
	{
		/// <summary>
		/// These are methods rather than constants: GetString8 returns "GetString8", and the three
		/// differ only in their number.
		/// </summary>
		public static string GetString8() => nameof(GetString8);

		public static string GetString9() => nameof(GetString9);

		public static string GetString10() => nameof(GetString10);
	}
}
