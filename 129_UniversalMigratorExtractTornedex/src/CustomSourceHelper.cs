using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Extract.DynamicsBase.Agents;

namespace UniversalMigrator.Extract.Tornedex.Agents;

/// <summary>
/// Tornedex-specific source helper; JSON output and view links both go through the Tornedex
/// serializer and the required UriResolver.
/// </summary>
internal record CustomSourceHelper : SourceHelperBase
{
    private readonly global::UniversalMigrator.Common.Tornedex.Caching.UriResolver uriResolver;
    /// <summary>
    /// Required, so GetViewUrl always has a resolver to call.
    /// </summary>
    public required global::UniversalMigrator.Common.Tornedex.Caching.UriResolver UriResolver
    {
        get => uriResolver;
        init => uriResolver = value;
    }
    public override string Serialize<T>(T Input) => CustomJsonSerializers.Default.Serialize(Input);
    public override string? GetViewUrl(object Input) => UriResolver.GetViewUri(Input);
}
