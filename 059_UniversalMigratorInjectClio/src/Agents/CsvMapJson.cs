/*
 * Holds one JSON-bound column mapping entry with "from", "to" and "field_type" strings, plus
 * extension helpers that copy an entry and lower-case its strings with the invariant culture.
 * AsLower works on a copy, so the source entry keeps its original casing, and the sequence
 * overload produces lowered copies lazily.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Inject.Clio.Agents;

/// <summary>
/// This is used as a deserialized replacement for a 'CsvMap' class.
/// </summary>
internal class CsvMapJson
{
	[JsonPropertyName("from")]
	public string? From { get; set; }

	[JsonPropertyName("to")]
	public string? To { get; set; }

	[JsonPropertyName("field_type")]
	public string? Field_Type { get; set; }

}

internal static class CsvMapJsonExtensions
{
    public static CsvMapJson Clone(this CsvMapJson This) => new()
    {
        From = This.From,
        To = This.To,
        Field_Type = This.Field_Type
    };

    public static void Lower(this CsvMapJson This)
    {
        // Null values stay null, because the null-conditional call skips ToLowerInvariant.
        This.From = This.From?.ToLowerInvariant();
        This.To = This.To?.ToLowerInvariant();
        This.Field_Type = This?.Field_Type?.ToLowerInvariant();
    }

    public static CsvMapJson AsLower(this CsvMapJson This)
    {
        // Cloning first keeps Lower from changing the caller's instance.
        var Result = This.Clone();
        Result.Lower();
        return Result;
    }

    /// <summary>
    /// Being an iterator, this clones and lowers each entry only when the result is enumerated.
    /// </summary>
    public static IEnumerable<CsvMapJson> AsLower(this IEnumerable<CsvMapJson> This)
    {
		foreach (var item in This.EmptyIfNull())
        {
            yield return item.AsLower();
        }
    }
}
