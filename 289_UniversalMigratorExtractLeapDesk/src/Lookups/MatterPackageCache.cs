/*
 * Indexes content packages by the matter id found inside each deserialized package, so the key
 * comes from the payload and not from the request.
 */
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class MatterPackageCache : AsyncDictionary<string, ContentPackage, ContentPackage>.FromQuery<MatterPackageQuery>
{
    /// <summary>
    /// GetId returns an empty string when deserialization yields null, so this filter drops
    /// unreadable packages and those without a matter id.
    /// </summary>
    protected override IAsyncEnumerable<ContentPackage> GetValuesAsync()
        => base.GetValuesAsync().Where(x => GetId(x).IsNotBlank());

    protected override string GetId(ContentPackage Input)
        => Input.DeserializeMatterPackage()?.MatterId ?? string.Empty;
}
