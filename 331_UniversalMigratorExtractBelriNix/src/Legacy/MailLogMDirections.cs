/*
 * Converts stored mail log direction text into MailLogMDirection by comparing its upper-case form
 * with the enumeration constants.
 */
namespace UniversalMigrator.Extract.BelriNix.Legacy;

internal static class MailLogMDirections
{
    /// <summary>
    /// Null input or unmatched text gives Unknown, which leaves all sender and recipient ids unset
    /// in MailLogM.Parser.
    /// </summary>
    public static MailLogMDirection Parse(string? Input) => Input?.ToUpperInvariant() switch
    {
        FieldNames.EnumerationXml.MailLog.Direction.Sent        => MailLogMDirection.Sent,
        FieldNames.EnumerationXml.MailLog.Direction.Received    => MailLogMDirection.Received,
        _                                                       => MailLogMDirection.Unknown
    };
}
