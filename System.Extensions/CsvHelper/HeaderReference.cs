namespace CsvHelper;

/// <summary>
/// The project's own reference to a CSV column, kept in the CsvHelper namespace: by its position,
/// its header name, or both.
/// </summary>
public record HeaderReference
{
	public int? Index { get; init; }
	public string? Name { get; init; }
}
