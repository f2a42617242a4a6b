/*
 * Fetches the object definitions as key/value pairs and turns each pair into an
 * ObjectDefinitionJson.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Extensions;

public class ObjectDefinitionEndpoint : Endpoint
{
	public async Task<ImmutableList<ObjectDefinitionJson>> PageAsync(CancellationToken Token = default)
	{
		var url = ApiClient.Shard.ApiHost.AbsoluteUri(SystemPath.API.Probe.ObjectDefinition.Page);

		var value = await ApiClient.GetListAsync<KeyValueJson>(ApiClient.DefaultSender, url, null, null, Token)
			.DefaultAwait();

		return value.Select(x => new ObjectDefinitionJson()
		{
			Id = x.Key.Parse().AsLong().GetValue(0L),
			Name = x.Value,
		}).ToImmutableList();
	}
}
