/*
 * Two records hold the user ids to delete: the public request adds a repository id, and the
 * internal JSON shape adds a Data flag. Both start Ids as Empty, not default, so enumerating them
 * does not throw.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record UserDeleteRequest : RepositoryIdRequest
{
	public UserDeleteRequest() : base()
	{
		this.Ids = ImmutableArray<string>.Empty;
	}

	public ImmutableArray<string> Ids { get; init; }
}

internal record UserDeleteRequestJson : JsonRecord
{
	public UserDeleteRequestJson() : base()
	{
		this.Ids = ImmutableArray<string>.Empty;
	}

	public bool Data { get; init; }

	public ImmutableArray<string> Ids { get; init; }
}
