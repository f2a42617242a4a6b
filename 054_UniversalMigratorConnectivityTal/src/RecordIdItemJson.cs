namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>
/// A stored item that names another record by its id; the custom field readers take a value's
/// "Id" part under this member's name.
/// </summary>
public record RecordIdItemJson : JsonBase
{
	public long Id { get; init; }
}
