namespace UniversalMigrator.Connectivity.Bill4Time;

/// <summary>
/// Represents a custom field record in Bill4Time's structure.
/// </summary>
public record CustomFieldsJson : DisplayRecord
{
}
