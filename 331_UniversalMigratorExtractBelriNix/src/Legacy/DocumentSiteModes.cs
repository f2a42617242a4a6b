using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Extract.BelriNix.Legacy;

/// <summary>
///     Document site types.
/// </summary>
[SuppressMessage("Design", "MA0048:File name must match type name", Justification = "Enum.")]
internal static class DocumentSiteModes
{
    /// <summary>
    ///    Parses a numeric value into a DocumentSiteMode.
    /// </summary>
    /// <param name="Input">The numeric value.</param>
    /// <returns>The document site mode.</returns>
    public static DocumentSiteMode TryParse(long? Input)
    {
        // Only 1, 2 and 3 map to their own modes; null, 0, negative numbers and any other value
        // all map to DocumentSiteMode.Unknown.
        return Input switch
        {
            1 => DocumentSiteMode.Unknown1,
            2 => DocumentSiteMode.Unknown2,
            3 => DocumentSiteMode.Unknown3,
            _ => DocumentSiteMode.Unknown
        };
    }
}
