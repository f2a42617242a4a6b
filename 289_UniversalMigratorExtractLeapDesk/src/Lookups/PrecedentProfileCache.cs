/*
 * Exposes the precedent profiles read from PrecedentProfilesCache as a dictionary keyed by
 * PrecedentProfileId.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.PrecedentProfiles;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups
{
    internal class PrecedentProfileCache : AsyncDictionary<string, PrecedentProfile>
    {
        public required PrecedentProfilesCache Cache { protected get; init; }

        protected override string GetId(PrecedentProfile Input)
        {
            return Input.PrecedentProfileId;
        }

        protected override IAsyncEnumerable<PrecedentProfile> GetValuesAsync()
        {
            // Select(x => x) passes each profile unchanged, and ToList copies the list when the
            // method is called, before anyone enumerates the async sequence.
            return (Cache.Value?.PrecedentProfiles?.PrecedentProfile).EmptyIfNull().Select(x => x).ToList().ToAsyncEnumerable();
        }
    }
}
