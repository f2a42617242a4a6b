// Text table of the Omega source (the columns of its user, time, template, trust and receivable views,
// their list queries and the id column that the lookup queries order by): its text is not in this
// repository, so each constant gives its own name.
namespace System.Data;

/// <summary>
/// Declared in System.Data so that a single using static directive, as in ContactClient, brings IE,
/// Queries, ARI and DTIE into scope. Every constant here is set with nameof, so its text is exactly
/// its identifier, and renaming the identifier changes the string handed to the parser.
/// </summary>
internal static class IDataReaderParserContextExtensions
{
	/// <summary>
	/// Holds the text IdCol, apart from the nested tables.
	/// </summary>
	public const string IdCol = nameof(IdCol);

	/// <summary>
	/// Column names. ContactClient passes ID, CONTACT_ID and CLIENT_ID from here to TryParseLong.
	/// </summary>
	public static class IE
	{
		/// <summary>
		/// These names are kept in alphabetical order; the order has no effect on the values.
		/// </summary>
		public const string ACTIVE = nameof(ACTIVE);
		public const string ACTIVITY_CODE = nameof(ACTIVITY_CODE);
		public const string ACTIVITY_ENTRY_STATUS = nameof(ACTIVITY_ENTRY_STATUS);
		public const string ATTORNEY_ID = nameof(ATTORNEY_ID);
		public const string CLIENT_ID = nameof(CLIENT_ID);
		public const string CONTACT_ID = nameof(CONTACT_ID);
		public const string CREATED_BY = nameof(CREATED_BY);
		public const string DATE = nameof(DATE);
		public const string DURATION = nameof(DURATION);
		public const string EMAIL = nameof(EMAIL);
		public const string EXPENSE_ACTIVITY_TEMPLATE_ID = nameof(EXPENSE_ACTIVITY_TEMPLATE_ID);
		public const string EXTERNAL_ID = nameof(EXTERNAL_ID);
		public const string FIXED_MATTER_ID = nameof(FIXED_MATTER_ID);
		public const string FULL_NAME = nameof(FULL_NAME);
		public const string HOURLY_RATE = nameof(HOURLY_RATE);
		public const string ID = nameof(ID);
		public const string IS_DELETED = nameof(IS_DELETED);
		public const string IS_WRITTEN_OFF = nameof(IS_WRITTEN_OFF);
		public const string NON_BILLABLE = nameof(NON_BILLABLE);
		public const string PASSWORD = nameof(PASSWORD);
		public const string ROW_ID = nameof(ROW_ID);
		public const string SUBJECT = nameof(SUBJECT);
		public const string TASK_CODE = nameof(TASK_CODE);
		public const string TIME_ACTIVITY_TEMPLATE_ID = nameof(TIME_ACTIVITY_TEMPLATE_ID);
		public const string TOTAL_OVERRIDE = nameof(TOTAL_OVERRIDE);
		public const string UNITS = nameof(UNITS);
		public const string UPDATED_BY = nameof(UPDATED_BY);
		public const string USER_NUMBER = nameof(USER_NUMBER);
	}

	/// <summary>
	/// Query keys rather than query text; CONTACT_CLIENTS is what ContactClient.ListAsync hands to
	/// LegacyParser.ListAsync.
	/// </summary>
	public static class Queries
	{
		public const string CONTACT_CLIENTS = nameof(CONTACT_CLIENTS);
		public const string EXPENSE_ACTIVITIES = nameof(EXPENSE_ACTIVITIES);
		public const string TIME_ACTIVITIES = nameof(TIME_ACTIVITIES);
		public const string TIME_ACTIVITY_TEMPLATES = nameof(TIME_ACTIVITY_TEMPLATES);
		public const string TRUST_TRANSACTIONS = nameof(TRUST_TRANSACTIONS);
		public const string USERS = nameof(USERS);
	}

	/// <summary>
	/// Each value is just its own identifier, such as "S18"; nothing in this class relates one name
	/// to another.
	/// </summary>
	public static class ARI
	{
		public const string S2 = nameof(S2);
		public const string S3 = nameof(S3);
		public const string S4 = nameof(S4);
		public const string S5 = nameof(S5);
		public const string S6 = nameof(S6);
		public const string S7 = nameof(S7);
		public const string S8 = nameof(S8);
		public const string S18 = nameof(S18);
		public const string S19 = nameof(S19);
		public const string S20 = nameof(S20);
		public const string S23 = nameof(S23);
		public const string S24 = nameof(S24);
		public const string S25 = nameof(S25);
		public const string S28 = nameof(S28);
		public const string S29 = nameof(S29);
		public const string S30 = nameof(S30);
		public const string S31 = nameof(S31);
		public const string S32 = nameof(S32);
		public const string S33 = nameof(S33);
		public const string S34 = nameof(S34);
		public const string S42 = nameof(S42);
		public const string S43 = nameof(S43);
	}

	/// <summary>
	/// A separate table from IE, so DTIE.DATE and IE.DATE are both the text DATE and compare equal
	/// even though they sit in different classes.
	/// </summary>
	public static class DTIE
	{
		public const string DATE = nameof(DATE);
		public const string AMOUNT = nameof(AMOUNT);
		public const string MATTER_ID = nameof(MATTER_ID);
		public const string DESCRIPTION = nameof(DESCRIPTION);
		public const string TRANSACTION_ID = nameof(TRANSACTION_ID);
		public const string BANK_ACCOUNT_ID = nameof(BANK_ACCOUNT_ID);
	}
}
