// The text of these tables is not in this repository: the column names, values and query text of the
// Winvantage readers, and the labels and ids of its agents. Each member gives its own name, or the
// column alias under which the reader's query in this repository selects it.
namespace UniversalMigrator.Extract.Winvantage.Legacy
{

	/// <summary>
	/// Each accessor is a method that returns its own name through nameof, so renaming a member
	/// changes the text it yields. Callers get that text by calling the method, never as a
	/// constant.
	/// </summary>
	internal static class StringTable
	{
		internal static class Values
		{
			/// <summary>
			/// Every result here is distinct, because each is its member's own name. The numbered
			/// attorney accessors, Responsible_Attorney_2a included, therefore never select the
			/// same column twice.
			/// </summary>
			public static string Client_Id() => nameof(Client_Id);
			public static string CustomField_BillFrequency() => nameof(CustomField_BillFrequency);
			public static string CustomField_BillStyle() => nameof(CustomField_BillStyle);
			public static string CustomField_CurrentInvoiceNumber() => nameof(CustomField_CurrentInvoiceNumber);
			public static string CustomField_CurrentInvoiceNumber_2() => nameof(CustomField_CurrentInvoiceNumber_2);
			public static string CustomField_DateBillStart() => nameof(CustomField_DateBillStart);
			public static string CustomField_DateBillStop() => nameof(CustomField_DateBillStop);
			public static string CustomField_DateDue() => nameof(CustomField_DateDue);
			public static string CustomField_DateLastBilled() => nameof(CustomField_DateLastBilled);
			public static string CustomField_DateLastPaid() => nameof(CustomField_DateLastPaid);
			public static string CustomField_FeeType() => nameof(CustomField_FeeType);
			public static string CustomField_NextInvoiceNumber() => nameof(CustomField_NextInvoiceNumber);
			public static string DateClosed() => nameof(DateClosed);
			public static string DateOpen() => nameof(DateOpen);
			public static string Description() => nameof(Description);
			/// <summary>
			/// Empty() returns the word Empty, not string.Empty, so its result is never blank text.
			/// In the same way Zero() returns its name, not a digit.
			/// </summary>
			public static string Empty() => nameof(Empty);
			public static string LegacyRecord_Id() => nameof(LegacyRecord_Id);
			public static string MatterStage() => nameof(MatterStage);
			public static string Memo_Bill() => nameof(Memo_Bill);
			public static string Memo_Matter() => nameof(Memo_Matter);
			public static string NotActive() => nameof(NotActive);
			public static string Originating_Attorney_1() => nameof(Originating_Attorney_1);
			public static string Originating_Attorney_2() => nameof(Originating_Attorney_2);
			public static string Originating_Attorney_3() => nameof(Originating_Attorney_3);
			public static string PracticeArea() => nameof(PracticeArea);
			public static string ReferenceCode() => nameof(ReferenceCode);
			public static string Responsible_Attorney_1() => nameof(Responsible_Attorney_1);
			public static string Responsible_Attorney_2() => nameof(Responsible_Attorney_2);
			public static string Responsible_Attorney_2a() => nameof(Responsible_Attorney_2a);
			public static string Responsible_Attorney_3() => nameof(Responsible_Attorney_3);
			public static string Responsible_Attorney_4() => nameof(Responsible_Attorney_4);
			public static string Responsible_Attorney_5() => nameof(Responsible_Attorney_5);
			/// <summary>
			/// The list query text is the member's own name, like every other value in this class.
			/// </summary>
			public static string SqlListRecords() => nameof(SqlListRecords);
			public static string Subject() => nameof(Subject);
			public static string Updated_At() => nameof(Updated_At);
			public static string Updated_By() => nameof(Updated_By);
			public static string Zero() => nameof(Zero);
		}
	}

	/// <summary>
	/// These members are const, unlike the Values methods, so they can appear in switch labels,
	/// attribute arguments and other constant expressions.
	/// </summary>
	internal static class EntityRelationship
	{
		public const string Id = nameof(Id);
		public const string Matter_Id = nameof(Matter_Id);
		public const string User_Id = nameof(User_Id);
	}

	/// <summary>
	/// Most members equal their own name, but ClaimNumber, CreatedAt, FileNumber and IsActive are
	/// snake_case literals. Code that compares against these must use the literal text, not the
	/// member name.
	/// </summary>
	internal static class MigrationProperty
	{
		public const string Box = nameof(Box);
		public const string ClaimNumber = "claim_number";
		public const string Comment = nameof(Comment);
		public const string CreatedAt = "created_at";
		/// <summary>
		/// Description does not equal its own name: its text is rate_class_description.
		/// </summary>
		public const string Description = "rate_class_description";
		public const string FileNumber = "file_number";
		public const string Id = nameof(Id);
		public const string IsActive = "is_active";
		public const string Location = nameof(Location);
		public const string MatterSubject = nameof(MatterSubject);
		public const string PracticeArea = nameof(PracticeArea);
		public const string Rate = nameof(Rate);
	}

	internal partial record User
	{
		/// <summary>
		/// Columns is private, so only User's own partial parts can name these columns. Each column
		/// name equals its member name.
		/// </summary>
		private static class Columns
		{
			public const string ComputerMachine = nameof(ComputerMachine);
			public const string Id = nameof(Id);
			public const string Logout = nameof(Logout);
			public const string UserId = nameof(UserId);
		}

		/// <summary>
		/// The base query is the record's name via nameof, so it follows any rename of User.
		/// </summary>
		private const string BaseQuery = nameof(User);
	}

	internal partial record Staff
	{
		/// <summary>
		/// Same pattern as User: private column names equal to their members, and a base query
		/// equal to the record name.
		/// </summary>
		private static class Columns
		{
			public const string Email = nameof(Email);
			public const string Emergency = nameof(Emergency);
			public const string Id = nameof(Id);
			public const string Name = nameof(Name);
			public const string Phone = nameof(Phone);
			public const string ReferenceCode = nameof(ReferenceCode);
			public const string Type = nameof(Type);
			public const string User = nameof(User);
		}

		private const string BaseQuery = nameof(Staff);
	}
}

namespace UniversalMigrator.Extract.Winvantage.Agents
{
	/// <summary>
	/// Each label method returns its own name, so the text is the same in every culture; no lookup
	/// by culture happens here.
	/// </summary>
	internal static class I18n
	{
		public static string FAX() => nameof(FAX);
		public static string Home() => nameof(Home);
		public static string Mobile() => nameof(Mobile);
		public static string Personal() => nameof(Personal);
		public static string Phone() => nameof(Phone);
		public static string UnknownName() => nameof(UnknownName);
	}

	internal static class D
	{
		/// <summary>
		/// A constant equal to its own name, usable wherever a constant expression is required.
		/// </summary>
		public const string Unknown = nameof(Unknown);
	}
}
