using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.MFiles;

/// <summary>
///     Represent the Entity Operations with M-Files Property Definition
///     entities
/// </summary>
public class PropertyDefinitionEndpoint : Endpoint
{
    /// <summary>
    ///     Get a list of all Properties which are attached to an Object Type
    /// </summary>
    /// <param name="VaultId">The id of the vault the Property Definitions belong to</param>
    /// <param name="Token">
    ///     A cancellation token to cancel the operation.
    ///     The default value is <see langword="default" />
    ///     .
    /// </param>
    /// <returns>
    ///     The list of all Properties which can be applied to an Object Type
    /// </returns>
    public async Task<ImmutableArray<PropertyDefinitionJson>> ListAsync(string VaultId, CancellationToken Token = default)
    {
        // Definitions are read from the vault chosen by the vault header, not from the path.
        var uri = Shard.AbsoluteUri(@"/PropertyDef");
        var builder = Builder.HttpGet().Uri(uri).WithVault(VaultId);
        // Read as nullable so a missing or null response body can be told apart from an empty
        // list.
        var result = await AcceptJsonAsync<ImmutableArray<PropertyDefinitionJson>?>(builder, Token).DefaultAwait();
        // A null response becomes an empty array, so callers never see a default ImmutableArray.
        return result ?? [ ];
    }
}
