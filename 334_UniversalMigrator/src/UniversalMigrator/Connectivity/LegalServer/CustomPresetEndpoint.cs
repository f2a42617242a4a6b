/*
 * Pages through the presets of one custom lookup definition. The path puts
 * CustomLookupDefinitionUuid between two fixed fragments.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

using System.Threading;
using System.Threading.Tasks;

public class CustomPresetEndpoint : PageEndpoint<PresetJson>
{
    public required string CustomLookupDefinitionUuid { get; init; }

    public override Task<GetPageResponseJson<PresetJson>?> GetPageAsync(IQueryParameters Parameters, CancellationToken Token = default)
    {
        return base.GetPageAsync<PresetJson>(a.k.qv() + CustomLookupDefinitionUuid + a.k.qw(), Parameters, Token);
    }
}
