using System.Text.Json;

namespace UniversalMigrator.Connectivity.Pelvato;

/// <summary>
/// The body of a GraphQL post: the operation, its query text and the values the query reads
/// (paging values or a dictionary of inputs).
/// </summary>
public record GraphqlRequestJson : JsonRecord
{
	public string? OperationName { get; init; }
	public string? Query { get; init; }
	public object? Parameters { get; init; }
}

/// <summary>
/// The paging values of a page or data query: how many items to skip and how many to take.
/// </summary>
public record GraphqlPageParameters : JsonRecord
{
	public long Skip { get; init; }
	public long Take { get; init; }
}

/// <summary>
/// The reply of a GraphQL post; the data envelopes derive from it.
/// </summary>
public record GraphqlResponseJson<TJson> : JsonRecord
{
	public TJson? Data { get; init; }
}
