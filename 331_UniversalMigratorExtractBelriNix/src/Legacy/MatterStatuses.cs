/*
 * Converts stored matter status text into MatterStatus by comparing its upper-case form with the
 * enumeration constants.
 */
namespace UniversalMigrator.Extract.BelriNix.Legacy;

internal static class MatterStatuses
{
    /// <summary>
    /// Null input or any unmatched text yields Unknown rather than throwing.
    /// </summary>
    public static MatterStatus Parse(string? Input) => Input?.ToUpperInvariant() switch
    {
        FieldNames.EnumerationXml.Matter.Status.Closed  => MatterStatus.Closed,
        FieldNames.EnumerationXml.Matter.Status.Open    => MatterStatus.Open,
        _                                               => MatterStatus.Unknown
    };
}
