using System.Diagnostics;
using System.Linq.Expressions;

namespace UniversalMigrator.Inject.Clio;

// Helpers and texts the agents call that no part holds; part-local until System.Extensions
// (EllipsizeMiddle, ErrorIfNullAsync, StopElapsed, ...) holds them, as other parts call some of
// them too (SafeSubstring is there now). GetOrThrow with one key expression, InvalidEnum with the valid values
// listed and AssertIfInvalid with one value expression are in the store; InvalidEnum with the value
// read by the expression stays here, as only this part calls it.

internal static class StorageAccessExtensions_Values
{
	/// <summary>
	/// <see cref="StorageAccess.InvalidEnum{TInput, TValue}(TInput, TValue, Expression{Func{TInput, TValue}}, IEnumerable{TValue})"/>
	/// with the value read by the expression.
	/// </summary>
	public static Exception InvalidEnum<TInput, TValue>(this StorageAccess This, TInput Input, Expression<Func<TInput, TValue>> ValueExpression, IEnumerable<TValue> ValidValues)
		=> This.InvalidEnum(Input, ValueExpression.Compile().Invoke(Input), ValueExpression, ValidValues);
}

internal static class AgentExtensions
{
	/// <summary>
	/// The text cut to the length with the ellipsis in the middle, so its start and end both stay.
	/// </summary>
	public static string EllipsizeMiddle(this string? This, int MaxLength) => This.Ellipsize(MaxLength, EllipsizePosition.Middle);

	/// <summary>
	/// The awaited value, or an error when the service answered nothing.
	/// </summary>
	public static async Task<T> ErrorIfNullAsync<T>(this Task<T?> This) where T : class
		=> await This.ConfigureAwait(false) ?? throw new InvalidOperationException($"The service returned no {typeof(T).Name}.");

	/// <summary>
	/// The frame as a sequence of one, for the lookups that take the frames an item came from.
	/// </summary>
	public static IEnumerable<Frame> As_Enumerable(this Frame This) => [This];

	/// <summary>
	/// The value, which the caller knows is set.
	/// </summary>
	public static T AssumeNotNull<T>(this T? This) where T : class => This!;

	/// <summary>
	/// Whether a record was found.
	/// </summary>
	public static bool Exists<T>(this T? This) where T : class => This is not null;

	/// <summary>
	/// Whether a value is set.
	/// </summary>
	public static bool Exists<T>(this T? This) where T : struct => This.HasValue;

	/// <summary>
	/// The text in the user's language; the translations are not in this repository, so the text
	/// as written.
	/// </summary>
	public static string Translate(this string This) => This;

	/// <summary>
	/// Stops the watch and gives the time it ran.
	/// </summary>
	public static TimeSpan StopElapsed(this Stopwatch This)
	{
		This.Stop();
		return This.Elapsed;
	}
}

/// <summary>
/// The texts and id parts the agents give the service and their errors.
/// </summary>
internal static class ClioLookupDefaults
{
	public static string SuccessResult => "Success";

	public static string NoCalendarPermissions => "The user who created this calendar entry has no calendar the migration may write to.";

	public static string InvalidParentType => "Only contacts and matters can hold documents and folders.";

	public static string UnknownResultViewUrl => string.Empty;
}

/// <summary>
/// The prefix of the ids the fixed-fee categories are stored under among the expense categories.
/// </summary>
internal static class ClioLookupDefaults_ExpenseCategoryPrefix
{
	public static string FixedFeePrefix => "FixedFee";
}

/// <summary>
/// The title a company contact is given: none.
/// </summary>
internal static class UM
{
	public static string String() => string.Empty;
}

/// <summary>
/// The start of the importer's field names that the user import maps its columns to.
/// </summary>
internal static class DataHelp
{
	public static string FromPrefix => "user.";
}

/// <summary>
/// The errors the custom field definitions stop on.
/// </summary>
internal static class Errors
{
	public static string CustomFieldDefinition_DocumentFile_CustomFieldsNotSupported => "Documents take no custom fields; only the author can be written to a document.";

	public static string CustomFieldDefinition_AmbiguousFoundWithIdentity => "A custom field of that name and parent already exists with another field type";
}
