// The text of these tables is not in this repository: the table, column and field names, the
// query texts and the messages of the legacy reader. Each constant gives its own name; the
// obfuscated accessor methods give empty text.
namespace UniversalMigrator.Extract.PcLaw2021.Legacy
{
	/// <summary>
	/// Each constant holds its own identifier as text, so B.AEDTN holds "AEDTN" and B.AEDTN10 holds
	/// "AEDTN10"; as const strings they can be used wherever a constant is required, such as
	/// attribute arguments or switch case labels.
	/// </summary>
	internal static class B
	{
		public const string AEDTN = nameof(AEDTN);
		public const string AEDTN2 = nameof(AEDTN2);
		public const string AEDTN3 = nameof(AEDTN3);
		public const string AEDTN4 = nameof(AEDTN4);
		public const string AEDTN5 = nameof(AEDTN5);
		public const string AEDTN6 = nameof(AEDTN6);
		public const string AEDTN7 = nameof(AEDTN7);
		public const string AEDTN8 = nameof(AEDTN8);
		public const string AEDTN10 = nameof(AEDTN10);
		public const string AEDTN11 = nameof(AEDTN11);
		public const string AEDTN12 = nameof(AEDTN12);
		public const string AEDTN13 = nameof(AEDTN13);
		public const string AEDTN14 = nameof(AEDTN14);
		public const string AEDTN15 = nameof(AEDTN15);
		public const string AEDTN16 = nameof(AEDTN16);
		public const string AEDTN17 = nameof(AEDTN17);
		public const string AEDTN18 = nameof(AEDTN18);
		public const string AEDTN19 = nameof(AEDTN19);
		public const string AEDTN20 = nameof(AEDTN20);
		public const string AEDTN21 = nameof(AEDTN21);
		public const string AEDTN22 = nameof(AEDTN22);
		public const string AEDTN23 = nameof(AEDTN23);
		public const string AEDTN24 = nameof(AEDTN24);
		public const string AEDTN25 = nameof(AEDTN25);
		public const string AEDTN26 = nameof(AEDTN26);
		public const string AEDTN27 = nameof(AEDTN27);
		public const string AEDTN28 = nameof(AEDTN28);
		public const string AEDTN29 = nameof(AEDTN29);
	}

	/// <summary>
	/// Inside the Legacy namespace the simple name Resources binds to this class rather than to the
	/// UniversalMigrator.Extract.PcLaw2021.Resources namespace declared below, because the
	/// enclosing namespace is searched first; code there reaches that namespace only through a
	/// qualified name.
	/// </summary>
	internal static class Resources
	{
		/// <summary>
		/// Each value equals its name, so Resources.Matter_ListAsyncCommand holds the text
		/// "Matter_ListAsyncCommand".
		/// </summary>
		public const string Assigned_User_Id = nameof(Assigned_User_Id);
		public const string ClientId = nameof(ClientId);
		public const string CourtNumber = nameof(CourtNumber);
		public const string CrossReference = nameof(CrossReference);
		public const string Description = nameof(Description);
		public const string Destroy_At = nameof(Destroy_At);
		public const string Display_Number = nameof(Display_Number);
		public const string DocumentPath = nameof(DocumentPath);
		public const string FancyHyphen = nameof(FancyHyphen);
		public const string Id = nameof(Id);
		public const string Location = nameof(Location);
		public const string MatterAssociatedUser_Id = nameof(MatterAssociatedUser_Id);
		public const string MatterAssociatedUser_ListAsyncCommand = nameof(MatterAssociatedUser_ListAsyncCommand);
		public const string MatterAssociatedUser_MatterAssociatedUser_Type = nameof(MatterAssociatedUser_MatterAssociatedUser_Type);
		public const string MatterAssociatedUser_Matter_Percent = nameof(MatterAssociatedUser_Matter_Percent);
		public const string MatterAssociatedUser_Status = nameof(MatterAssociatedUser_Status);
		public const string Matter_Id = nameof(Matter_Id);
		public const string Matter_ListAsyncCommand = nameof(Matter_ListAsyncCommand);
		public const string Opened_At = nameof(Opened_At);
		public const string PracticeArea = nameof(PracticeArea);
		public const string Responsible_User_Id = nameof(Responsible_User_Id);
		public const string Secretary_UserLogin_Id = nameof(Secretary_UserLogin_Id);
		public const string Status = nameof(Status);
		public const string UserLogin_Id = nameof(UserLogin_Id);
	}

	/// <summary>
	/// The nested classes group the constants by table, so the same name can appear under more than
	/// one table: Tables.DiaryCategories.Status and Tables.DiaryParticipatingContacts.Status both
	/// hold "Status" and are told apart only by the path used to reach them.
	/// </summary>
	internal static class PcLaw2016Constants
	{
		public static class Tables
		{
			public static class DiaryCategories
			{
				public const string Description = nameof(Description);
				public const string Name = nameof(Name);
				public const string RECNUM = nameof(RECNUM);
				public const string ReferenceCode = nameof(ReferenceCode);
				public const string Status = nameof(Status);
				public const string Subject = nameof(Subject);
			}

			/// <summary>
			/// Name, RECNUM and Status repeat here with the same text as under DiaryCategories,
			/// while Contact, Date and Diary appear only in this group.
			/// </summary>
			public static class DiaryParticipatingContacts
			{
				public const string Contact = nameof(Contact);
				public const string Date = nameof(Date);
				public const string Diary = nameof(Diary);
				public const string Name = nameof(Name);
				public const string RECNUM = nameof(RECNUM);
				public const string Status = nameof(Status);
			}
		}
	}

	internal static class Queries
	{
		/// <summary>
		/// ListContactRecords holds its own name, "ListContactRecords", as text.
		/// </summary>
		public const string ListContactRecords = nameof(ListContactRecords);
	}

	/// <summary>
	/// The marker that opens a record's text.
	/// </summary>
	internal static class Branding
	{
		public const string OpenRecord = nameof(OpenRecord);
		/// <summary>
		/// Like OpenRecord, each value is the identifier's text: RecordSeparator is
		/// "RecordSeparator" and AssignValue is "AssignValue".
		/// </summary>
		public const string RecordSeparator = nameof(RecordSeparator);
		public const string AssignValue = nameof(AssignValue);
	}

	internal partial record Contact
	{
		/// <summary>
		/// These keys are private to Contact and visible only to its other partial parts; each
		/// holds its own name, so IdKey is "IdKey", and because all fifteen names differ, no two
		/// keys share a text.
		/// </summary>
		private const string AddressId1Key = nameof(AddressId1Key);
		private const string AddressId2Key = nameof(AddressId2Key);
		private const string FlagsKey = nameof(FlagsKey);
		private const string IdKey = nameof(IdKey);
		private const string CompanyNameKey = nameof(CompanyNameKey);
		private const string DisplayNameKey = nameof(DisplayNameKey);
		private const string ReferenceCodeKey = nameof(ReferenceCodeKey);
		private const string IsClientKey = nameof(IsClientKey);
		private const string IsVendorKey = nameof(IsVendorKey);
		private const string StatusKey = nameof(StatusKey);
		private const string ContactRoleIdKey = nameof(ContactRoleIdKey);
		private const string OriginatingUserIdKey = nameof(OriginatingUserIdKey);
		private const string ContactStatusIdsKey = nameof(ContactStatusIdsKey);
		private const string NotesKey = nameof(NotesKey);
		private const string DocumentPathKey = nameof(DocumentPathKey);
	}

	internal static class PcLawTable
	{
		/// <summary>
		/// Matter and PracticeArea hold "Matter" and "PracticeArea", the same text as the Legacy
		/// record types' names, but as plain strings rather than type references.
		/// </summary>
		public const string Matter = nameof(Matter);
		public const string MatterTrustLedger = nameof(MatterTrustLedger);
		public const string PracticeArea = nameof(PracticeArea);
		public const string Users = nameof(Users);
		public const string UsersLogin = nameof(UsersLogin);
	}

	internal partial record Invoice
	{
		/// <summary>
		/// Invoice, InvoicePayment and Location each declare a private TableName, _id and _Status;
		/// because the constants are private, the equal texts stay separate per record and each
		/// record's code uses its own.
		/// </summary>
		private const string TableName = nameof(TableName);
		private const string _Date = nameof(_Date);
		private const string _Disbursements = nameof(_Disbursements);
		private const string _Display_Number = nameof(_Display_Number);
		private const string _Fees = nameof(_Fees);
		private const string _Matter_id = nameof(_Matter_id);
		private const string _Status = nameof(_Status);
		private const string _Type = nameof(_Type);
		/// <summary>
		/// Case is kept exactly, so _id holds "_id" and _Matter_id holds "_Matter_id".
		/// </summary>
		private const string _id = nameof(_id);
	}

	internal partial record InvoicePayment
	{
		private const string TableName = nameof(TableName);
		private const string _Amount = nameof(_Amount);
		private const string _Date = nameof(_Date);
		/// <summary>
		/// _Invoice_id holds "_Invoice_id"; nothing here ties it to Invoice._id, which holds "_id".
		/// </summary>
		private const string _Invoice_id = nameof(_Invoice_id);
		private const string _Status = nameof(_Status);
		private const string _id = nameof(_id);
	}

	internal partial record Location
	{
		private const string TableName = nameof(TableName);
		/// <summary>
		/// Location alone has _Reference_code and _Subject; neither is shared with Invoice or
		/// InvoicePayment.
		/// </summary>
		private const string _Reference_code = nameof(_Reference_code);
		private const string _Status = nameof(_Status);
		private const string _Subject = nameof(_Subject);
		private const string _id = nameof(_id);
	}
}

namespace UniversalMigrator.Extract.PcLaw2021.Resources
{
	/// <summary>
	/// The column names of the records, by record.
	/// </summary>
	internal static class PcLawField<T>
	{
		/// <summary>
		/// No member uses T, so every closed type gives the same values:
		/// PcLawField&lt;User&gt;.Name and PcLawField&lt;Matter&gt;.Name both hold "Name", yet
		/// callers must still supply a type argument to reach a constant.
		/// </summary>
		public const string AccessNumber = nameof(AccessNumber);
		public const string Account1 = nameof(Account1);
		/// <summary>
		/// Account10 comes right after Account1 here, but each constant is found by name, so the
		/// order of declaration changes no value.
		/// </summary>
		public const string Account10 = nameof(Account10);
		public const string Account2 = nameof(Account2);
		public const string Account3 = nameof(Account3);
		public const string Account4 = nameof(Account4);
		public const string Account5 = nameof(Account5);
		public const string Account6 = nameof(Account6);
		public const string Account7 = nameof(Account7);
		public const string Account8 = nameof(Account8);
		public const string Account9 = nameof(Account9);
		public const string Disabled = nameof(Disabled);
		public const string DisplayCode = nameof(DisplayCode);
		public const string EmailAddress = nameof(EmailAddress);
		public const string FullName = nameof(FullName);
		public const string Inactive = nameof(Inactive);
		public const string Initials = nameof(Initials);
		public const string MatterId = nameof(MatterId);
		public const string Name = nameof(Name);
		public const string RecordStatus = nameof(RecordStatus);
		public const string Reference = nameof(Reference);
		public const string Subject = nameof(Subject);
		public const string Type = nameof(Type);
		public const string UserAccessNumber = nameof(UserAccessNumber);
		public const string UserLogin = nameof(UserLogin);
	}
}

namespace UniversalMigrator.Extract.PcLaw2021.Data
{
	/// <summary>
	/// ExtractData.Tables.Diary holds "Diary", while ExtractData.Fields.Diary is a nested class of
	/// column names; they live in separate classes, so the shared name does not clash.
	/// </summary>
	internal static class ExtractData
	{
		public static class Tables
		{
			public const string Diary = nameof(Diary);
		}

		public static class Fields
		{
			public static class Diary
			{
				public const string ClientMatter = nameof(ClientMatter);
				public const string Completed = nameof(Completed);
				public const string CompletedDate = nameof(CompletedDate);
				public const string Description = nameof(Description);
				public const string DiaryCategory = nameof(DiaryCategory);
				public const string Due = nameof(Due);
				public const string Duration = nameof(Duration);
				public const string EnterDate = nameof(EnterDate);
				public const string Flags1 = nameof(Flags1);
				public const string Flags2 = nameof(Flags2);
				public const string Location = nameof(Location);
				/// <summary>
				/// Each field holds its own name, so ExtractData.Fields.Diary.RECNUM is "RECNUM",
				/// the same text as PcLaw2016Constants.Tables.DiaryCategories.RECNUM.
				/// </summary>
				public const string RECNUM = nameof(RECNUM);
				public const string Remind = nameof(Remind);
				public const string StartTime = nameof(StartTime);
				public const string Status = nameof(Status);
				public const string TaskCategory = nameof(TaskCategory);
				public const string Type = nameof(Type);
				public const string UserFields = nameof(UserFields);
			}
		}
	}
}

namespace UniversalMigrator.Extract.PcLaw2021.Agents
{
	/// <summary>
	/// The names that tell a contact's addresses apart in their ids.
	/// </summary>
	internal static class AddressPacketNames
	{
		/// <summary>
		/// Each value equals its name, so MainAddress holds "MainAddress"; Pager here and
		/// Constants.Pager below both hold "Pager" and give equal text wherever either is used.
		/// </summary>
		public const string CarPhoneNumber = nameof(CarPhoneNumber);
		public const string HomeEmail = nameof(HomeEmail);
		public const string HomeNumber = nameof(HomeNumber);
		public const string IndividualOrBusinessWebAddress = nameof(IndividualOrBusinessWebAddress);
		public const string MainAddress = nameof(MainAddress);
		public const string MobileNumber = nameof(MobileNumber);
		public const string Pager = nameof(Pager);
		public const string WorkEmail = nameof(WorkEmail);
		public const string WorkNumber = nameof(WorkNumber);
	}

	internal static class Constants
	{
		/// <summary>
		/// EMPTY holds the five-letter text "EMPTY", not an empty string, so it does not equal
		/// string.Empty or a blank value.
		/// </summary>
		public const string EMPTY = nameof(EMPTY);
		public const string Cell = nameof(Cell);
		public const string Car = nameof(Car);
		public const string Home = nameof(Home);
		public const string Pager = nameof(Pager);
		public const string Work = nameof(Work);
		public const string Main = nameof(Main);
		public const string Note = nameof(Note);
	}
}

namespace UniversalMigrator.Extract.PcLaw2021
{
	internal static class LegacyResources
	{
		public static class UI
		{
			/// <summary>
			/// Holds "DefaultActivityDescription", the identifier's text, and is reached as
			/// LegacyResources.UI.DefaultActivityDescription.
			/// </summary>
			public const string DefaultActivityDescription = nameof(DefaultActivityDescription);
		}
	}

	/// <summary>
	/// The note types of a matter's notes (each gives its own name, as the two types are parts of
	/// the notes' ids) and the trust balance's description.
	/// </summary>
	internal static class SourceText
	{
		/// <summary>
		/// Unlike the constants elsewhere, these are methods returning their own names, so asc()
		/// gives "asc" and asd() gives "asd"; being methods, they cannot appear where a
		/// compile-time constant is required, such as a switch case label.
		/// </summary>
		public static string asc() => nameof(asc);
		public static string asd() => nameof(asd);
		/// <summary>
		/// ase() returns string.Empty rather than its own name.
		/// </summary>
		public static string ase() => string.Empty;
	}
}
