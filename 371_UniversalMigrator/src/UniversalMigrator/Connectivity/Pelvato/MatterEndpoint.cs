/*
 * Lists matters one sync page per call through SinceUri, and fetches a single matter by id through
 * a firm-scoped path.
 */
using System;
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Pelvato;
public class MatterEndpoint
	: SyncEndpoint<MatterJson>
{
	public override Task<ImmutableArray<MatterJson>?> GetPageAsync(
		string? SbSyncValue = default,
		CancellationToken Token = default
	)
	{
		string uri = SinceUri("matter/matters/paged?withdata=false", SbSyncValue);
		return AcceptJsonAsync<ImmutableArray<MatterJson>?>(ApiClient.DefaultSender, uri, Token);
	}

	public async Task<MatterGetJson?> GetAsync(
		string Id,
		CancellationToken Token = default
	)
	{
		// An id that fails IsNotBlank skips the request and falls through to return null.
		if (Id.IsNotBlank())
		{
			string uri = FirmUri("matters", "/" + Id);
			MatterGetJson? result = await AcceptJsonAsync<MatterGetJson>(ApiClient.DefaultSender, uri, Token).DefaultAwait();
			if (result != null)
			{
				// The with expression copies the parsed record and sets Id to the argument, so the
				// returned Id always matches the request, whatever the body held.
				return result with {
					Id = Id
				};
			}
		}
		return default;
	}
}
