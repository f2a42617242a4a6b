/*
 * Reads deadline chain templates for an organization and deadline chain instances for a project
 * through the base list helper. Templates are returned exactly as fetched. Instances are copied
 * with the queried ProjectId set on each.
 */
#nullable enable

using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>
/// https://developer.tallerel.io/reference/getdeadlinechaintemplatesv2
/// </summary>
public class DeadlineChainEndpoint : Endpoint
{
	public async Task<ImmutableArray<DeadlineChainTemplateJson>?> ListTemplatesAsync(long OrgId, CancellationToken Token)
	{
		// OrgId is appended as its own segment after "open", e.g. 12 gives
		// "deadlineChain/open/12".
		var q = $"deadlineChain/open/{OrgId}";
		var Result = await GetDataListAsync<DeadlineChainTemplateJson>(q,Token).DefaultAwait();
		// Passed through unchanged, so this can be null where ListInstancesAsync returns an array.
		return Result;
	}


	public async Task<ImmutableArray<DeadlineChainInstanceJson>?> ListInstancesAsync(long ProjectId, CancellationToken Token)
	{
		var q = $"project/{ProjectId}/deadlineChains";
		var Results = await GetDataListAsync<DeadlineChainInstanceJson>(q,Token).DefaultAwait();
		
		// Each instance is tagged with the ProjectId used in the request, so it keeps that link
		// after leaving this method.
		var Items = Results.EmptyIfNull()
			.Select(x => x with{ ProjectId = ProjectId })
			.ToImmutableArray();
		
		return Items;
	}
}
