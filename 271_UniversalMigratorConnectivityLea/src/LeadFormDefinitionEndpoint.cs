/*
 * Reads lead form definitions through authenticated HTTP GET requests sent to the shard's API
 * host. GetAllAsync lists form summaries, and GetAsync fetches one form's detail together with its
 * fields. Both methods take the record out of the Data property of the response envelope.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;

using System.Threading;
using System.Threading.Tasks;

using System.Text.Json;
using System.Text.Json.Serialization;

using System.Net.Http;
using System.Net.Http.Extensions;

namespace UniversalMigrator.Connectivity.LeadDocket;

public class LeadFormDefinitionEndpoint : Endpoint<LeadFormDefinitionSummaryJson>, IGetAllEndpoint<LeadFormDefinitionSummaryJson>
{
	public async Task<ImmutableArray<LeadFormDefinitionSummaryJson>?> GetAllAsync(CancellationToken Token = default)
	{
		var requestUri = this.ApiClient.Shard.ApiHost
			.AbsoluteUri("Rest/LeadForm/List");

		// The list endpoint returns an array of envelopes, so the query below takes each
		// envelope's Data and passes the result through WhereIsNotNull before building the array.
		var content = await this.AcceptJsonAsync<ImmutableArray<LeadFormDefinitionSummaryJsonContainer>?>(
			this.ApiClient.DefaultSender,
			this.ApiClient.AuthenticatedBuilder.HttpGet()
				.Uri(requestUri),
			Token)
			.DefaultAwait();

			var query = from x in content.EmptyIfNull()
						select x.Data;

			return query.WhereIsNotNull().ToImmutableArray();
	}

	public async Task<LeadFormDefinitionDetailJson?> GetAsync(long? Id, CancellationToken Token = default)
	{
		LeadFormDefinitionDetailJson? result = null;

		// A null Id sends no request and returns null, and a null response also gives null through
		// the conditional access below.
		if (Id is not null)
		{
			var requestUri = this.ApiClient.Shard.ApiHost.AbsoluteUri($"Rest/LeadForm/{Id}");

			var content = await this.AcceptJsonAsync<LeadFormDefinitionDetailJsonContainer?>(
				this.ApiClient.DefaultSender,
				this.ApiClient.AuthenticatedBuilder.HttpGet()
					.Uri(requestUri),
				Token)
				.DefaultAwait();

			result = content?.Data;
		}

		return result;
	}
}
