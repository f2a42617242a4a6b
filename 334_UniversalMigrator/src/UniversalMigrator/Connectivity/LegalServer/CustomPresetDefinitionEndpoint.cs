/*
 * Gives the paged listing of custom lookup definitions, using a fixed path on the shard's API
 * host.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

using System.Threading;
using System.Threading.Tasks;

public class CustomPresetDefinitionEndpoint : PageEndpoint<PresetDefinitionJson>
{
    public override Task<GetPageResponseJson<PresetDefinitionJson>?> GetPageAsync(IQueryParameters Parameters, CancellationToken Token = default)
    {
        return base.GetPageAsync<PresetDefinitionJson>(a.k.qu(), Parameters, Token);
    }
}
