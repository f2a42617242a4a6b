namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>
/// A response whose payload is under "value".
/// </summary>
public record DataResponseJson<TJson> : ResponseJson
{
	[JsonPropertyName("value")]
	public TJson? Data { get; init; }
}

/// <summary>
/// One page of rows, with the address of the next page when there is one.
/// </summary>
public record DataListResponseJson<TJson> : DataResponseJson<ImmutableArray<TJson>?>
{
	[JsonPropertyName("@odata.nextLink")]
	public string? Page_Next { get; init; }
}
