/*
 * Lists the object type definitions of a vault through a GET on the structure path, scoped to the
 * vault by the same header.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.MFiles;

public class ObjectDefinitionEndpoint : Endpoint
{
    public async Task<ImmutableArray<ObjectDefinitionJson>> ListAsync
    (
        string? VaultId,
        CancellationToken Token = default
    )
    {
        var Url = Shard.AbsoluteUri("/structure/objecttypes");

        var RequestMessageBuilder = Builder
            .HttpGet()
            .Uri(Url)
            .WithVault(VaultId);

        // A null JSON result is turned into an empty array, so callers never get null.
        return await AcceptJsonAsync<ImmutableArray<ObjectDefinitionJson>?>(RequestMessageBuilder, Token).DefaultAwait() ?? [];
    }
}
