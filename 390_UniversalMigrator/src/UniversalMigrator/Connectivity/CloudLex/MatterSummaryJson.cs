namespace UniversalMigrator.Connectivity.CloudLex;

/// <summary>
/// One row of the matter grid; the matter's details are read by its id.
/// </summary>
public record MatterSummaryJson : MatterRefJson
{
}
