using System.Runtime.CompilerServices;
using UniversalMigrator.Common.Yapp.Agents;
using UniversalMigrator.Connectivity.Yapp;

namespace UniversalMigrator.Common.Yapp.Caching;

/// <summary>
/// The signed-in application as the service sends it: the application with the people, events and
/// categories included beside it; empty when no client signed in or nothing came back.
/// </summary>
public class ApplicationApiQuery : AsyncQuery<ResponseJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override async IAsyncEnumerable<ResponseJson> GetValuesAsync([EnumeratorCancellation] CancellationToken Token)
	{
		if (ApiClients.DefaultClient is { } ApiClient
			&& await ApiClient.Applications.GetAsync(Token).DefaultAwait() is { } Response)
		{
			yield return Response;
		}
	}
}
