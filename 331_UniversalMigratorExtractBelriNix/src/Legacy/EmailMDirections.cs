/*
 * Converts stored direction text into EmailMDirection by comparing its upper-case form with the
 * enumeration constants.
 */
namespace UniversalMigrator.Extract.BelriNix.Legacy;

internal static class EmailMDirections
{
    /// <summary>
    /// Null input or any unmatched text yields Unknown rather than throwing.
    /// </summary>
    public static EmailMDirection Parse(string? Input) => Input?.ToUpperInvariant() switch
    {
        FieldNames.EnumerationXml.Email.Direction.Outbound  => EmailMDirection.Outbound,
        FieldNames.EnumerationXml.Email.Direction.Inbound   => EmailMDirection.Inbound,
        _                                                   => EmailMDirection.Unknown
    };
}
