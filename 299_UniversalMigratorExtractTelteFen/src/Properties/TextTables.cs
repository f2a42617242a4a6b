// The text of these tables (query texts, table and column names, id prefixes and display names) is
// not in this repository: each constant or property gives its own name, each query method its own
// name.
namespace UniversalMigrator.Extract.TelteFen.Properties
{
	/// <summary>
	/// The part's embedded texts.
	/// </summary>
	internal static class EmbeddedResources
	{
		/// <summary>
		/// The query texts that the records list with.
		/// </summary>
		internal static class Sql
		{
			/// <summary>
			/// Each query name is a compile-time constant whose value comes from nameof. Renaming
			/// the constant with a refactoring tool therefore also changes its value, and every
			/// caller has the value copied in at compile time.
			/// </summary>
			public const string Activity_Template_Read = nameof(Activity_Template_Read);
			public const string Calendar_Read = nameof(Calendar_Read);
			public const string CommunicationEmail_Read = nameof(CommunicationEmail_Read);
		}
	}

	/// <summary>
	/// The column names of the tables that the records read.
	/// </summary>
	internal static class LegacyColumns
	{
		/// <summary>
		/// Nested classes give each table its own scope, so the same column name, such as Id or
		/// Subject, can exist in several tables without clashing. For example,
		/// LegacyColumns.Activity_Template.Id and LegacyColumns.CalendarEntry.Id both hold the text
		/// Id.
		/// </summary>
		internal static class Activity_Template
		{
			public const string Id = nameof(Id);
			public const string Subject = nameof(Subject);
		}

		/// <summary>
		/// Being const, these names can appear in attribute arguments and switch case labels. For
		/// example, LegacyColumns.CalendarEntry.Matter_Id holds the exact text Matter_Id,
		/// underscore and casing included.
		/// </summary>
		internal static class CalendarEntry
		{
			public const string ActivityTypeId = nameof(ActivityTypeId);
			public const string AppointmentType_Id = nameof(AppointmentType_Id);
			public const string Comments = nameof(Comments);
			public const string Created_At = nameof(Created_At);
			public const string Created_ById = nameof(Created_ById);
			public const string Date_Completed = nameof(Date_Completed);
			public const string Date_From = nameof(Date_From);
			public const string Date_Till = nameof(Date_Till);
			public const string EmailAddresses = nameof(EmailAddresses);
			public const string Id = nameof(Id);
			public const string IsAllDay = nameof(IsAllDay);
			public const string Judge_Id = nameof(Judge_Id);
			public const string Location = nameof(Location);
			public const string Matter_Id = nameof(Matter_Id);
			public const string Parent_Id = nameof(Parent_Id);
			public const string Status_Id = nameof(Status_Id);
			public const string Subject = nameof(Subject);
			public const string Updated_At = nameof(Updated_At);
			public const string Updated_ById = nameof(Updated_ById);
		}

		/// <summary>
		/// Names are kept exactly as written, so this table mixes forms such as MatterId and
		/// Created_At. Code that looks up a column should use the matching constant rather than
		/// retype the name.
		/// </summary>
		internal static class CommunicationEmail
		{
			public const string BodyHTML = nameof(BodyHTML);
			public const string CommunicationDirection = nameof(CommunicationDirection);
			public const string ContactToId = nameof(ContactToId);
			public const string ContactToKind = nameof(ContactToKind);
			public const string Created_At = nameof(Created_At);
			public const string Created_ById = nameof(Created_ById);
			public const string DateSent = nameof(DateSent);
			public const string EmailRecipientAddress = nameof(EmailRecipientAddress);
			public const string Id = nameof(Id);
			public const string MatterId = nameof(MatterId);
			public const string Subject = nameof(Subject);
			public const string Updated_At = nameof(Updated_At);
			public const string Updated_ById = nameof(Updated_ById);
		}
	}
}

namespace UniversalMigrator.Extract.TelteFen.Legacy
{
	/// <summary>
	/// The column names and query texts of the expense, expense template and incident tables.
	/// </summary>
	internal static class Sql
	{
		/// <summary>
		/// ExpenseActivity lives in this namespace's Sql class, which is a different type from
		/// EmbeddedResources.Sql. A bare Sql written inside the Legacy namespace resolves to this
		/// one.
		/// </summary>
		internal static class ExpenseActivity
		{
			public const string Amount = nameof(Amount);
			public const string BillDate = nameof(BillDate);
			public const string Category_Id = nameof(Category_Id);
			public const string CheckDate = nameof(CheckDate);
			public const string CheckNumber = nameof(CheckNumber);
			public const string Comments = nameof(Comments);
			public const string Contact_Id = nameof(Contact_Id);
			public const string Created_ById = nameof(Created_ById);
			public const string Date = nameof(Date);
			public const string Description = nameof(Description);
			public const string Id = nameof(Id);
			public const string Invoice_Id = nameof(Invoice_Id);
			public const string IsBillable = nameof(IsBillable);
			public const string Matter_Id = nameof(Matter_Id);
			public const string UpdateDate = nameof(UpdateDate);
			public const string Updated_ById = nameof(Updated_ById);

			/// <summary>
			/// A static method, not a constant, so it cannot be used where a constant is needed.
			/// Each call returns the text List, the same as the List methods of the other tables
			/// here.
			/// </summary>
			public static string List() => nameof(List);
		}

		internal static class ExpenseActivityTemplate
		{
			public const string Id = nameof(Id);
			public const string Subject = nameof(Subject);
			public const string Text = nameof(Text);

			/// <summary>
			/// Returns the text List on each call, as ExpenseActivity.List does.
			/// </summary>
			public static string List() => nameof(List);
		}

		/// <summary>
		/// Incident dates, times and state ids come in four numbered slots, 1 to 4, each a separate
		/// column name. Reading all four means naming each suffix, for example IncidentDate_1
		/// through IncidentDate_4.
		/// </summary>
		internal static class Incident
		{
			public const string CreateDate = nameof(CreateDate);
			public const string Created_ById = nameof(Created_ById);
			public const string Id = nameof(Id);
			public const string IncidentDate_1 = nameof(IncidentDate_1);
			public const string IncidentDate_2 = nameof(IncidentDate_2);
			public const string IncidentDate_3 = nameof(IncidentDate_3);
			public const string IncidentDate_4 = nameof(IncidentDate_4);
			public const string IncidentFacts = nameof(IncidentFacts);
			public const string IncidentStateId_1 = nameof(IncidentStateId_1);
			public const string IncidentStateId_2 = nameof(IncidentStateId_2);
			public const string IncidentStateId_3 = nameof(IncidentStateId_3);
			public const string IncidentStateId_4 = nameof(IncidentStateId_4);
			public const string IncidentTime_1 = nameof(IncidentTime_1);
			public const string IncidentTime_2 = nameof(IncidentTime_2);
			public const string IncidentTime_3 = nameof(IncidentTime_3);
			public const string IncidentTime_4 = nameof(IncidentTime_4);
			public const string MatterId = nameof(MatterId);
			public const string Notes = nameof(Notes);
			public const string UpdateDate = nameof(UpdateDate);
			/// <summary>
			/// UpdateDate and CreateDate here differ from the Updated_At and Created_At forms of
			/// other tables, so each table's own constants must be used.
			/// </summary>
			public const string Updated_ById = nameof(Updated_ById);

			public static string List() => nameof(List);
		}
	}

	/// <summary>
	/// The pooled column names, values and query texts of the contact, company, category, e-mail and
	/// text message records.
	/// </summary>
	internal static class PooledStrings
	{
		/// <summary>
		/// Unlike the tables above, this class is flat. One constant such as Id or Created_ById
		/// serves every record that pools it, and renaming it changes the name for all of them.
		/// </summary>
		public const string Category_Id = nameof(Category_Id);
		public const string Comment = nameof(Comment);
		/// <summary>
		/// The _1 suffix is part of the name itself: CompanyDefinition_1 holds the text
		/// CompanyDefinition_1.
		/// </summary>
		public const string CompanyDefinition_1 = nameof(CompanyDefinition_1);
		public const string ContactCategoryDefinition_1 = nameof(ContactCategoryDefinition_1);
		public const string ContactDefinition_1 = nameof(ContactDefinition_1);
		public const string Contact_Id = nameof(Contact_Id);
		public const string Contact_Kind = nameof(Contact_Kind);
		public const string ConversationId = nameof(ConversationId);
		public const string Created_At = nameof(Created_At);
		public const string Created_ById = nameof(Created_ById);
		public const string Date = nameof(Date);
		public const string Description = nameof(Description);
		public const string Email = nameof(Email);
		public const string EmailURL = nameof(EmailURL);
		public const string FullName = nameof(FullName);
		public const string Id = nameof(Id);
		public const string IsPrimary = nameof(IsPrimary);
		public const string MatterId = nameof(MatterId);
		public const string PhoneNumber = nameof(PhoneNumber);
		public const string Reference = nameof(Reference);
		public const string SMS_MessageDefinition_1 = nameof(SMS_MessageDefinition_1);
		public const string Subject = nameof(Subject);
		public const string URL = nameof(URL);
		public const string URLKind = nameof(URLKind);
		public const string Updated_At = nameof(Updated_At);
		/// <summary>
		/// Created_At, Updated_At and the ById pair here hold the same texts as the matching
		/// CalendarEntry constants, but they are separate constants.
		/// </summary>
		public const string Updated_ById = nameof(Updated_ById);
	}

	/// <summary>
	/// The columns of the matter table.
	/// </summary>
	internal static class A14104
	{
		/// <summary>
		/// The table class is named A14104 as it stands; callers write A14104.MyJMID, whose value
		/// is the text MyJMID.
		/// </summary>
		public const string ALPC2 = nameof(ALPC2);
		public const string ALPC3 = nameof(ALPC3);
		public const string DateClosed = nameof(DateClosed);
		public const string DateOpened = nameof(DateOpened);
		public const string JM_Name = nameof(JM_Name);
		public const string MyJMID = nameof(MyJMID);
		public const string Office = nameof(Office);
		public const string PracArea3 = nameof(PracArea3);
		public const string RecCreatedBy = nameof(RecCreatedBy);
		public const string RecCreatedDate = nameof(RecCreatedDate);
		public const string RecModifiedBy = nameof(RecModifiedBy);
		public const string RecModifiedDate = nameof(RecModifiedDate);
		public const string RefCode = nameof(RefCode);
		public const string StatusVal1 = nameof(StatusVal1);
		/// <summary>
		/// StatusVal1 and StatusVal2 carry their digits without an underscore, unlike the Incident
		/// slots.
		/// </summary>
		public const string StatusVal2 = nameof(StatusVal2);
	}

	/// <summary>
	/// The columns of the matter note table.
	/// </summary>
	internal static class A4110
	{
		/// <summary>
		/// Likewise, A4110.NoteID holds NoteID and A4110.MatterID holds MatterID. The capital ID
		/// here differs from MatterId in the CommunicationEmail table, and names are
		/// case-sensitive.
		/// </summary>
		public const string Active = nameof(Active);
		public const string Category = nameof(Category);
		public const string DescriptTitle = nameof(DescriptTitle);
		public const string DispOrder = nameof(DispOrder);
		public const string MatterID = nameof(MatterID);
		public const string NoteID = nameof(NoteID);
		public const string RecCreatedBy = nameof(RecCreatedBy);
		public const string RecCreatedDate = nameof(RecCreatedDate);
		public const string RecModifiedBy = nameof(RecModifiedBy);
		public const string RecModifiedDate = nameof(RecModifiedDate);
	}

	/// <summary>
	/// The role names of a case's ten responsible-user slots.
	/// </summary>
	internal partial record MatterParticipatingUser
	{
		/// <summary>
		/// These are instance properties, not constants. Each read needs a MatterParticipatingUser
		/// and returns the property's own name, and having no backing field, they take no part in
		/// the record's value equality.
		/// </summary>
		public string Participant1TypeName => nameof(Participant1TypeName);
		public string Participant2TypeName => nameof(Participant2TypeName);
		public string Participant3TypeName => nameof(Participant3TypeName);
		public string Participant4TypeName => nameof(Participant4TypeName);
		public string Participant5TypeName => nameof(Participant5TypeName);
		public string Participant6TypeName => nameof(Participant6TypeName);
		public string Participant7TypeName => nameof(Participant7TypeName);
		public string Participant8TypeName => nameof(Participant8TypeName);
		public string Participant9TypeName => nameof(Participant9TypeName);
		public string Participant10TypeName => nameof(Participant10TypeName);
	}
}

namespace UniversalMigrator.Extract.TelteFen
{
	/// <summary>
	/// The readable names of the output's record types.
	/// </summary>
	internal static class Texts
	{
		/// <summary>
		/// Texts.Users holds the text Users, a compile-time constant usable in attributes.
		/// </summary>
		public const string Users = nameof(Users);
	}

	/// <summary>
	/// The id prefixes of a matter's sub-records.
	/// </summary>
	internal static class MatterSubCategories
	{
		/// <summary>
		/// Holds the text PoliceReport. Being const, its value is copied into every caller at
		/// compile time, so a changed value needs callers rebuilt.
		/// </summary>
		public const string PoliceReport = nameof(PoliceReport);
	}
}
