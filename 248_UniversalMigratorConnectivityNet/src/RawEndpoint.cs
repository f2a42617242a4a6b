/*
 * Streams a cabinet's documents page by page from the API. A query record holds the client,
 * cabinet, server-mod value and status, and hands them to ListAsync. ListAsync builds the first
 * page URI and fetches each page with an authenticated GET that accepts JSON. It yields only
 * documents whose Id it has not seen yet, then follows the page's Next link, resolved against the
 * shard's API host, until no link remains.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record RawEndpointQuery : DisplayRecord
{
	public required           ApiClient       ApiClient { get; init; }
	public required           CabinetIdRequest  Cabinet { get; init; }
	/// <summary>
	/// Query leaves ServerMod at 0 and NevStatus at its default, so set them with an initializer or
	/// a with expression.
	/// </summary>
	public                    long            ServerMod { get; init; }
	public                    NevStatus       NevStatus { get; init; }

	public IAsyncEnumerable<RawJson> ListAsync(CancellationToken Token = default) =>
		this.ApiClient.Raw.ListAsync(Cabinet, ServerMod, this.NevStatus, Token);
}

public class RawEndpoint(ApiClient Client) : Endpoint(Client)
{
	public RawEndpointQuery Query(string Cabinet)
	{
		return Query(new CabinetIdRequest { CabinetId = Cabinet });
	}
	public RawEndpointQuery Query(CabinetIdRequest Cabinet)
	{
		return new RawEndpointQuery { ApiClient = ApiClient, Cabinet = Cabinet };
	}

	public async IAsyncEnumerable<RawJson> ListAsync(
		CabinetIdRequest  Cabinet,
		long            ServerMod,
		NevStatus         Status,
		[EnumeratorCancellation] CancellationToken Token = default)
	{
		//Additional safety net against infinite loops
		HashSet<string> documentIdsSeenSoFar = new();
		
		//Determine initial page to request
		bool Purged = Status != NevStatus.Active;
		// Any status other than Active asks the server to include purge info; only this first URI
		// is built here, and later ones come from each page's Next value.
		string? URI = GetPageUri(Cabinet, ServerMod, Purged);
		
		//Request pages until there are none anymore or we encounter an error
		while (URI.IsNotBlank())
		{
			RawPageJson? Page = await this.GetPageAsync(URI, Token);
		
			//Yield available documents from page ..
			foreach (RawJson document in Page.ToImmutableArray())
			{
				//Check if this is really a new document
				if (documentIdsSeenSoFar.Add(document.Id) is false)
				{
					// Skipping repeated IDs also stops a page that echoes earlier documents from
					// being yielded twice; the set keeps every ID for the whole enumeration.
					continue;
				}
			
				//Send document loaded from JSON back to caller ..
				yield return document;
			}

			//Determine next URL to request
			URI = null;
			// A missing or blank Next leaves URI null, which ends the while loop; otherwise the
			// relative link is made absolute on the shard's API host.
			string? Next = Page?.Next;
			if (Next is not null && Next.IsNotBlank())
			{
				URI = this.ApiClient.Application.Shard.ApiHost
					.AbsoluteUri(Next);
			}

			//Release page's resources
			Page = null;
		}
	}

	string? GetPageUri(CabinetIdRequest Cabinet, long ServerMod, bool Purged)
	{
		// For an active listing from zero this gives v1/cabinets/{id} with includePurgeInfo=False,
		// select=*, nResults=10000 and serverMod=0; the bool formats as False or True.
		return this.ApiClient.Application.Shard.ApiHost
			.AbsoluteUri("v1/cabinets/" + Cabinet?.CabinetId, new[]
			{
				("includePurgeInfo", $"{Purged}"),
				("select", "*"),
				("nResults", $"{RawRanges.MaxResults}"),
				("serverMod", $"{ServerMod}"),
			});
	}

	public Task<RawPageJson> GetPageAsync(CabinetIdRequest Cabinet, long ServerMod, bool Purged, CancellationToken Token = default)
	{
		string? URI = GetPageUri(Cabinet, ServerMod, Purged);
		return this.GetPageAsync(URI, Token);
	}

	public Task<RawPageJson> GetPageAsync(string Next, CancellationToken Token = default)
	{
		IHttpRequestMessageBuilder Request = this.ApiClient.AuthenticatedBuilder
			.HttpGet()
			.Uri(Next);
		// Both the first page and Next links arrive as full URIs, so one request path serves every
		// page; the body is read as RawPageJson through the client's default sender.
		return this.ApiClient.AcceptJsonAsync<RawPageJson>(this.ApiClient.DefaultSender, Request, Token);
	}
}
