using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Properties;

/// <summary>
/// How a column read as text treats an empty value.
/// </summary>
internal enum EmptyString
{
	/// <summary>
	/// An empty text is a value of its own and is kept as read.
	/// </summary>
	Valid,
}

internal static class EmptyStringExtensions
{
	/// <summary>
	/// Reads the column as text; an empty text is dropped to null unless <paramref name="Empty"/>
	/// says it is valid.
	/// </summary>
	public static string? TryParseString(this DataReaderParserContext Context, string FieldName, EmptyString Empty)
		=> Context.TryParseString(FieldName, DiscardEmpty: Empty != EmptyString.Valid);
}
