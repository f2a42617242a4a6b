namespace UniversalMigrator.Connectivity.CloudLex;

/// <summary>
/// The general details of a matter.
/// </summary>
public record MatterDetailJson : MatterRefJson
{
}
