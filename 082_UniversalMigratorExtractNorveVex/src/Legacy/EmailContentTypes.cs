/*
 * Turns raw content-type text into EmailContentType, ignoring case and falling back to Unknown for
 * text that matches neither value.
 */
namespace UniversalMigrator.Extract.NorveVex.Legacy;
internal static class EmailContentTypes
{
    /// <summary>
    /// The input is upper-cased before it is compared, so the two values it is compared against
    /// must themselves be upper-case for a match.
    /// </summary>
    public static EmailContentType Parse(string? Input) => Input?.ToUpperInvariant() switch
    {
        var Value when Value == global::a.ay.agv() => EmailContentType.Html,
        var Value when Value == global::a.ay.agw() => EmailContentType.Text,
        _ => EmailContentType.Unknown,
    };
}
