/*
 * Fetches every tag in one authenticated GET on the shard's API host, asking the service to expand
 * each tag's categories.
 */
using System;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LeadDocket;

public class TagEndpoint
	: Endpoint<TagJson>, IGetAllEndpoint<TagJson>
{
	public async Task<ImmutableArray<TagJson>?> GetAllAsync(CancellationToken Token = default)
	{
		var absoluteUri = this.ApiClient.Shard.ApiHost.AbsoluteUri("tags", ("expand", "categorys"));

		var builder = this.ApiClient.AuthenticatedBuilder.HttpGet()
			.Uri(absoluteUri);

		// The result type is nullable, so callers must handle null as well as an empty array.
		return await this.AcceptJsonAsync<ImmutableArray<TagJson>?>(this.ApiClient.DefaultSender, builder, Token)
			.DefaultAwait();
	}
}
