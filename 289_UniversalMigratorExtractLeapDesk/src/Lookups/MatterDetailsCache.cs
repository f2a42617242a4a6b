/*
 * Dictionary of synced matter details filled from MatterDetailsQuery, keyed by matter id.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

class MatterDetailsCache : AsyncDictionary<string, Sync, Sync>.
    FromQuery<MatterDetailsQuery>
{
    /// <summary>
    /// A matter with no id throws a NullReferenceException.
    /// </summary>
    protected override string GetId(Sync Input) => Input.MatterId ?? throw null!;
}
