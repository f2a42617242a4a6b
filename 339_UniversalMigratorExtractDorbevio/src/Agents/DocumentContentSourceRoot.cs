/*
 * Record holding two root path strings, both defaulting to empty.
 */
namespace UniversalMigrator.Extract.Dorbevio.Agents;

internal record DocumentContentSourceRoot : DisplayRecord
{
    public string Pdf_Root { get; init; } = string.Empty;
    public string Tif_Root { get; init; } = string.Empty;
}
