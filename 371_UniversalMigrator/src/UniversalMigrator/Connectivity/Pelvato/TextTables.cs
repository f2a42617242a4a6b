// The text of these tables is not in this repository: the service's paths and path pieces, the
// GraphQL operation names, query headers and item fragments, the query input keys, and the sign-in
// form and header names. Each accessor gives its own name.

namespace UniversalMigrator.Connectivity.Pelvato;

/// <summary>
/// Inside this namespace, the name Strings means this class and not the one in
/// UniversalMigrator.Storage, because members of the enclosing namespace are found before names
/// brought in by using directives. Every member is a method, not a constant, so each use is a call
/// such as Strings.ContactsArea().
/// </summary>
internal static class Strings
{
	public static string CalendarEntryHeaderEnd() => nameof(CalendarEntryHeaderEnd);
	public static string CalendarEntryItemFragment() => nameof(CalendarEntryItemFragment);
	public static string ContactSummaryHeaderEnd() => nameof(ContactSummaryHeaderEnd);
	public static string ContactSummaryHeaderStart() => nameof(ContactSummaryHeaderStart);
	public static string ContactSummaryItemFragment() => nameof(ContactSummaryItemFragment);
	public static string ContactSummaryOperation() => nameof(ContactSummaryOperation);
	public static string ContactsArea() => nameof(ContactsArea);
	public static string DocumentFilesArea() => nameof(DocumentFilesArea);
	public static string DocumentIdKey() => nameof(DocumentIdKey);
	public static string DocumentVersionSegment() => nameof(DocumentVersionSegment);
	public static string DocumentVersionsInputKey() => nameof(DocumentVersionsInputKey);
	public static string DocumentVersionsOperation() => nameof(DocumentVersionsOperation);
	public static string DocumentVersionsQuery() => nameof(DocumentVersionsQuery);
	public static string DocumentsArea() => nameof(DocumentsArea);
	public static string MatterIdKey() => nameof(MatterIdKey);
	public static string OneTimeCalendarEntryHeaderStart() => nameof(OneTimeCalendarEntryHeaderStart);
	public static string OneTimeCalendarEntryOperation() => nameof(OneTimeCalendarEntryOperation);
	/// <summary>
	/// The separator is a string, not a char, so it can only be joined or concatenated as text.
	/// </summary>
	public static string PathSeparator() => nameof(PathSeparator);
	public static string RecurringCalendarEntryHeaderStart() => nameof(RecurringCalendarEntryHeaderStart);
	public static string RecurringCalendarEntryOperation() => nameof(RecurringCalendarEntryOperation);
}

/// <summary>
/// Queries is also a class name in other extractor namespaces, so which one a call reaches depends
/// on the namespace of the calling code. Here the query text and its name are separate accessors.
/// </summary>
internal static class Queries
{
	public static string ActiveActivityCodesQuery() => nameof(ActiveActivityCodesQuery);
	public static string ActiveActivityCodesQueryName() => nameof(ActiveActivityCodesQueryName);
}

/// <summary>
/// Both addresses are returned as strings, so any caller that needs a Uri must build one from them.
/// </summary>
internal static class AuthenticationUris
{
	public static string AuthenticationRefreshUri() => nameof(AuthenticationRefreshUri);
	public static string AuthenticationUri() => nameof(AuthenticationUri);
}

/// <summary>
/// These are the names the sign-in code sends, not the values. The email, the password and the
/// originator each have their own accessor.
/// </summary>
internal static class AuthenticationRecords
{
	public static string EmailName() => nameof(EmailName);
	public static string PasswordName() => nameof(PasswordName);
	public static string SbAppOriginatorName() => nameof(SbAppOriginatorName);
}

/// <summary>
/// The bank account, expense activity and GraphQL addresses are also plain strings, each in a class
/// of its own with a single accessor.
/// </summary>
internal static class BankAccountUris
{
	public static string AllBankAccounts() => nameof(AllBankAccounts);
}

internal static class ExpenseActivityUris
{
	public static string ExpenseActivitiesUri() => nameof(ExpenseActivitiesUri);
}

internal static class GraphqlUris
{
	public static string GraphqlUri() => nameof(GraphqlUri);
}
