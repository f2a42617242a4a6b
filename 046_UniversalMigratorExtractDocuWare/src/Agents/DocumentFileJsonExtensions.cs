/*
 * Provides typed reads over a document's field map, which is keyed by database field name. Each
 * named string getter goes through GetString and then TryGetString, and each date getter goes
 * through TryGetDateTimeOffset. A lookup succeeds only when the stored field is of the expected
 * JSON field type. Any other case, including a null map, falls back to null for the Try methods
 * and to an empty string for GetString. GetVersionOrDefault builds on this to supply a version
 * label even when none is stored.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.DocuWare;

namespace UniversalMigrator.Extract.DocuWare.Agents;

internal static class DocumentFileJsonExtensions
{
    /// <summary>
    /// If the version field is missing, is not a string field, or is blank, the result is "1.0".
    /// For example, a version stored as a date field reads as an empty string through GetString and
    /// so becomes "1.0".
    /// </summary>
    public static string GetVersionOrDefault(this ImmutableDictionary<string, DocumentFileJsonField> This)
    {
        var Version = This.GetVersion();
        if (Version.IsBlank()) Version = "1.0";
        return Version;
    }

    /// <summary>
    /// Each of these getters returns an empty string rather than null. This means callers cannot
    /// tell an absent field apart from a stored empty value.
    /// </summary>
    public static string GetVersion(this ImmutableDictionary<string, DocumentFileJsonField> This) => This.GetString(DocumentFileJsonFieldDbFieldName.Version);
    public static string GetVersionComment(this ImmutableDictionary<string, DocumentFileJsonField> This) => This.GetString(DocumentFileJsonFieldDbFieldName.VersionComment);
    public static string GetExtension(this ImmutableDictionary<string, DocumentFileJsonField> This) => This.GetString(DocumentFileJsonFieldDbFieldName.Extension);
    public static string GetStoreUser(this ImmutableDictionary<string, DocumentFileJsonField> This) => This.GetString(DocumentFileJsonFieldDbFieldName.StoreUser);
    public static string GetModUser(this ImmutableDictionary<string, DocumentFileJsonField> This) => This.GetString(DocumentFileJsonFieldDbFieldName.ModUser);
    public static string GetContentUser(this ImmutableDictionary<string, DocumentFileJsonField> This) => This.GetString(DocumentFileJsonFieldDbFieldName.ContentUser);
    public static string GetLastAccessedByUser(this ImmutableDictionary<string, DocumentFileJsonField> This) => This.GetString(DocumentFileJsonFieldDbFieldName.LastAccessedByUser);

    /// <summary>
    /// Each of these getters returns null when the key is absent or the stored field is not a
    /// date-time field.
    /// </summary>
    public static DateTimeOffset? GetStoreDate(this ImmutableDictionary<string, DocumentFileJsonField> This) => This.TryGetDateTimeOffset(DocumentFileJsonFieldDbFieldName.StoreDate);
    public static DateTimeOffset? GetModDate(this ImmutableDictionary<string, DocumentFileJsonField> This) => This.TryGetDateTimeOffset(DocumentFileJsonFieldDbFieldName.ModDate);
    public static DateTimeOffset? GetContentModDate(this ImmutableDictionary<string, DocumentFileJsonField> This) => This.TryGetDateTimeOffset(DocumentFileJsonFieldDbFieldName.ContentModDate);

    /// <summary>
    /// Never returns null: a missing key or non-string field yields an empty string
    /// instead.
    /// </summary>
    public static string GetString(this ImmutableDictionary<string, DocumentFileJsonField> This, string Key) => This.TryGetString(Key) ?? string.Empty;

    /// <summary>
    /// The null-conditional means a null map gives null instead of throwing. A match by field type
    /// alone keeps a wrongly typed value from being cast.
    /// </summary>
    public static string? TryGetString(this ImmutableDictionary<string, DocumentFileJsonField> This, string Key)
    {
        string? Result = null;
        if (This?.TryGetValue(Key) is StringDocumentFileJsonField Value) Result = Value.Value;
        return Result;
    }

    /// <summary>
    /// A field stored under the key as a string is not parsed; it yields null just as an absent key
    /// does.
    /// </summary>
    public static DateTimeOffset? TryGetDateTimeOffset(this ImmutableDictionary<string, DocumentFileJsonField> This, string Key)
    {
        DateTimeOffset? Result = default;
        if (This?.TryGetValue(Key) is DateTimeDocumentFileJsonField Value) Result = Value.Value;
        return Result;
    }
}
