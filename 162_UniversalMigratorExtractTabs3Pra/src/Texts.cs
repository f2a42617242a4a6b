// The text of these tables (column, table and query names of the legacy database, and the ids
// that the agents give the fields and roles they write) is not in this repository. Each constant
// gives its own name.
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy
{
	/// <summary>
	/// Constants are reached as LeCa.Name.X, and each one's text is its own identifier; for
	/// example, LeCa.Name.BillToAddressZip is "BillToAddressZip".
	/// </summary>
	internal static class LeCa
	{
		/// <summary>
		/// As const strings these are compile-time values. They work in switch labels and attribute
		/// arguments as well as in ordinary expressions.
		/// </summary>
		internal static class Name
		{
			public const string ActivityCategoryIndex = nameof(ActivityCategoryIndex);
			public const string ActivityTimeActivityCode = nameof(ActivityTimeActivityCode);
			public const string ActivityTimeAmount = nameof(ActivityTimeAmount);
			public const string ActivityTimeBillCode = nameof(ActivityTimeBillCode);
			public const string ActivityTimeBillNumber = nameof(ActivityTimeBillNumber);
			public const string ActivityTimeDate = nameof(ActivityTimeDate);
			public const string ActivityTimeDateCreated = nameof(ActivityTimeDateCreated);
			public const string ActivityTimeDescription = nameof(ActivityTimeDescription);
			public const string ActivityTimeHold = nameof(ActivityTimeHold);
			public const string ActivityTimeHours = nameof(ActivityTimeHours);
			public const string ActivityTimeInvoiceDate = nameof(ActivityTimeInvoiceDate);
			public const string ActivityTimeKeyCode = nameof(ActivityTimeKeyCode);
			public const string ActivityTimePrebilled = nameof(ActivityTimePrebilled);
			public const string ActivityTimeQuantity = nameof(ActivityTimeQuantity);
			public const string ActivityTimeQuery = nameof(ActivityTimeQuery);
			public const string ActivityTimeRate = nameof(ActivityTimeRate);
			public const string ActivityTimeRateCode = nameof(ActivityTimeRateCode);
			public const string ActivityTimeSalesTaxRate = nameof(ActivityTimeSalesTaxRate);
			public const string ActivityTimeSequnceNo = nameof(ActivityTimeSequnceNo);
			public const string ActivityTimeUserID = nameof(ActivityTimeUserID);
			public const string BillToAddressBillToRpIndex = nameof(BillToAddressBillToRpIndex);
			public const string BillToAddressCity = nameof(BillToAddressCity);
			public const string BillToAddressCountry = nameof(BillToAddressCountry);
			public const string BillToAddressDisplayOrder = nameof(BillToAddressDisplayOrder);
			public const string BillToAddressEmail = nameof(BillToAddressEmail);
			public const string BillToAddressLine1 = nameof(BillToAddressLine1);
			public const string BillToAddressLine2 = nameof(BillToAddressLine2);
			public const string BillToAddressLine3 = nameof(BillToAddressLine3);
			public const string BillToAddressQuery = nameof(BillToAddressQuery);
			public const string BillToAddressState = nameof(BillToAddressState);
			public const string BillToAddressZip = nameof(BillToAddressZip);
			/// <summary>
			/// MatterIndex and TimeKeeperIndex carry no ActivityTime or BillToAddress prefix. Their
			/// texts are simply "MatterIndex" and "TimeKeeperIndex".
			/// </summary>
			public const string MatterIndex = nameof(MatterIndex);
			public const string TimeKeeperIndex = nameof(TimeKeeperIndex);
		}
	}

	/// <summary>
	/// This second table is reached as L.A.X. Its texts never clash with LeCa.Name's, because a
	/// caller always writes the enclosing class.
	/// </summary>
	internal static class L
	{
		/// <summary>
		/// Holds calendar, reminder and timer names alongside short general ones such as Id,
		/// Subject and Type.
		/// </summary>
		internal static class A
		{
			public const string Active = nameof(Active);
			public const string CalendarCategoryReferenceCode = nameof(CalendarCategoryReferenceCode);
			public const string CalendarDateLeadUserReferenceCode = nameof(CalendarDateLeadUserReferenceCode);
			public const string ContactReferenceCode = nameof(ContactReferenceCode);
			public const string CreatedByReferenceCode = nameof(CreatedByReferenceCode);
			public const string DateCompleted = nameof(DateCompleted);
			public const string DateStart = nameof(DateStart);
			public const string Description = nameof(Description);
			/// <summary>
			/// L.A.Id yields just "Id", the same two letters that nameof gives for any member named
			/// Id.
			/// </summary>
			public const string Id = nameof(Id);
			public const string IsPrivate = nameof(IsPrivate);
			public const string MatterId = nameof(MatterId);
			public const string Priority = nameof(Priority);
			public const string ReferenceCode = nameof(ReferenceCode);
			/// <summary>
			/// The three reminder dates are separate constants, "ReminderDate1" to "ReminderDate3".
			/// Nothing here supplies a count, so code covering all of them has to name each one.
			/// </summary>
			public const string ReminderDate1 = nameof(ReminderDate1);
			public const string ReminderDate2 = nameof(ReminderDate2);
			public const string ReminderDate3 = nameof(ReminderDate3);
			public const string Subject = nameof(Subject);
			public const string TimerComplete = nameof(TimerComplete);
			public const string TimerDate = nameof(TimerDate);
			public const string TimerDateComplete = nameof(TimerDateComplete);
			public const string TimerExceptionComplete = nameof(TimerExceptionComplete);
			public const string TimerExceptionCreatedAt = nameof(TimerExceptionCreatedAt);
			public const string TimerExceptionCreatedByReferenceCode = nameof(TimerExceptionCreatedByReferenceCode);
			public const string TimerExceptionDate = nameof(TimerExceptionDate);
			public const string TimerExceptionLeadUserReferenceCode = nameof(TimerExceptionLeadUserReferenceCode);
			public const string TimerExceptionModifiedAt = nameof(TimerExceptionModifiedAt);
			public const string TimerExceptionParticipantsUserReferenceCodes = nameof(TimerExceptionParticipantsUserReferenceCodes);
			public const string TimerExceptionUpdatedByReferenceCode = nameof(TimerExceptionUpdatedByReferenceCode);
			/// <summary>
			/// Inside A, the simple name Type now means this constant. Code placed in A that needs
			/// System.Type must qualify it.
			/// </summary>
			public const string Type = nameof(Type);
		}
	}

	internal partial record Matter
	{
		/// <summary>
		/// These are private, so only code inside Matter's own partial declarations can read them.
		/// Each text is the constant's name; for example, COLUMN_DATE_OPEN is "COLUMN_DATE_OPEN".
		/// </summary>
		private const string COLUMN_CATEGORY = nameof(COLUMN_CATEGORY);
		private const string COLUMN_CLIENT_RPKEY = nameof(COLUMN_CLIENT_RPKEY);
		private const string COLUMN_COMMENT = nameof(COLUMN_COMMENT);
		private const string COLUMN_CONTACT = nameof(COLUMN_CONTACT);
		private const string COLUMN_COURT = nameof(COLUMN_COURT);
		private const string COLUMN_DATE_CLOSE = nameof(COLUMN_DATE_CLOSE);
		private const string COLUMN_DATE_OPEN = nameof(COLUMN_DATE_OPEN);
		private const string COLUMN_FILENUMBER = nameof(COLUMN_FILENUMBER);
		private const string COLUMN_FILINGCOUNTY = nameof(COLUMN_FILINGCOUNTY);
		private const string COLUMN_ID = nameof(COLUMN_ID);
		private const string COLUMN_JUDGE = nameof(COLUMN_JUDGE);
		private const string COLUMN_JURISDICTIONSTATE = nameof(COLUMN_JURISDICTIONSTATE);
		private const string COLUMN_LOCATION = nameof(COLUMN_LOCATION);
		private const string COLUMN_MATTER = nameof(COLUMN_MATTER);
		private const string COLUMN_NOTE_1 = nameof(COLUMN_NOTE_1);
		private const string COLUMN_NOTE_2 = nameof(COLUMN_NOTE_2);
		private const string COLUMN_NOTE_3 = nameof(COLUMN_NOTE_3);
		private const string COLUMN_OPPOSINGATTORNEY = nameof(COLUMN_OPPOSINGATTORNEY);
		private const string COLUMN_REFERREDBY = nameof(COLUMN_REFERREDBY);
		private const string COLUMN_STATUS = nameof(COLUMN_STATUS);
		private const string COLUMN_STATUTELIMIT = nameof(COLUMN_STATUTELIMIT);
		private const string COLUMN_T3_INTEGRATION = nameof(COLUMN_T3_INTEGRATION);
		private const string COLUMN_TAXID = nameof(COLUMN_TAXID);
		/// <summary>
		/// Each of the three timekeeper roles, ORIGINATING, PRIMARY and SECONDARY, pairs a column
		/// with a matching _PERCENT column.
		/// </summary>
		private const string COLUMN_TIMEKEEPER_ORIGINATING = nameof(COLUMN_TIMEKEEPER_ORIGINATING);
		private const string COLUMN_TIMEKEEPER_ORIGINATING_PERCENT = nameof(COLUMN_TIMEKEEPER_ORIGINATING_PERCENT);
		private const string COLUMN_TIMEKEEPER_PRIMARY = nameof(COLUMN_TIMEKEEPER_PRIMARY);
		private const string COLUMN_TIMEKEEPER_PRIMARY_PERCENT = nameof(COLUMN_TIMEKEEPER_PRIMARY_PERCENT);
		private const string COLUMN_TIMEKEEPER_SECONDARY = nameof(COLUMN_TIMEKEEPER_SECONDARY);
		private const string COLUMN_TIMEKEEPER_SECONDARY_PERCENT = nameof(COLUMN_TIMEKEEPER_SECONDARY_PERCENT);
		private const string COLUMN_VERDICT = nameof(COLUMN_VERDICT);
		/// <summary>
		/// ORM_SQL_LIST has the same name, and so the same text, as PracticeArea's. Both are
		/// private, so each record sees only its own.
		/// </summary>
		private const string ORM_SQL_LIST = nameof(ORM_SQL_LIST);
		/// <summary>
		/// NotePath is Matter's one internal member here, readable anywhere in the assembly as
		/// Matter.NotePath. Its text is "NotePath".
		/// </summary>
		internal const string NotePath = nameof(NotePath);
	}

	internal partial record PracticeArea
	{
		/// <summary>
		/// COLUMN_ID reads "COLUMN_ID" here just as in Matter. There is no clash because each
		/// constant is scoped to its own record.
		/// </summary>
		private const string COLUMN_CATEGORYNUMBER = nameof(COLUMN_CATEGORYNUMBER);
		private const string COLUMN_ID = nameof(COLUMN_ID);
		private const string COLUMN_SUBJECT = nameof(COLUMN_SUBJECT);
		private const string ORM_SQL_LIST = nameof(ORM_SQL_LIST);
	}

	/// <summary>
	/// These texts do not match Matter's note-like columns. For example, Note_1 is "Note_1" while
	/// Matter's COLUMN_NOTE_1 is "COLUMN_NOTE_1", so a lookup keyed by one never finds the other.
	/// </summary>
	internal static class NoteColumns
	{
		public const string Comment = nameof(Comment);
		public const string Note_1 = nameof(Note_1);
		public const string Note_2 = nameof(Note_2);
		public const string Note_3 = nameof(Note_3);
	}
}

namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Agents
{
	internal abstract partial class Agent<TData, TOptions>
	{
		/// <summary>
		/// These are protected constants in the generic agent base, readable unqualified by every
		/// Agent&lt;TData, TOptions&gt; and its subclasses. The value is the same for every choice
		/// of type arguments.
		/// </summary>
		protected const string OpponentCounsel = nameof(OpponentCounsel);
		/// <summary>
		/// The three CustomField names share a prefix, and each text is the whole name, e.g.
		/// "CustomField_Verdict".
		/// </summary>
		protected const string CustomField_FilingCounty = nameof(CustomField_FilingCounty);
		protected const string CustomField_StateJurisdiction = nameof(CustomField_StateJurisdiction);
		protected const string CustomField_Verdict = nameof(CustomField_Verdict);
	}
}
