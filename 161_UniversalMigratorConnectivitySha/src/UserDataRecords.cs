/*
 * Response bodies whose payload sits under JSON "value", plus the inherited next-page link and
 * error: the list form holds a nullable immutable array, the item form one object.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Sharepoint;

public record DataListResponseJson <TJson> : DataResponseJson<ImmutableArray<TJson>?>
{
	
}


public record DataItemResponseJson <TJson> : DataResponseJson<TJson>
{
	
}


public record DataResponseJson <TJson> : ResponseJson
{
	[JsonPropertyName("value")]
	public TJson? Data { get; init; }
}
