namespace UniversalMigrator.Connectivity.CasePeer;

/// <summary>
/// One page of a list: its records, and the links to the pages around it; a blank Next link ends
/// the list.
/// </summary>
public record PageResponseJson<TData> : DataResponseJson<ImmutableArray<TData>?>
{
	public PageResponseJsonLinks? Links { get; init; }
}

public record PageResponseJsonLinks : JsonRecord
{
	public string? Next { get; init; }
}
