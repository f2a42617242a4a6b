/*
 * Indexes MatterCache by a composite tuple key: the client's reference code first, then the
 * matter's own code.
 */
using UniversalMigrator.Extract.LandeTro.Legacy;

namespace UniversalMigrator.Extract.LandeTro.Agents
{
    internal class MatterCache_ByClientMatterReferenceCodes : AsyncLookup<(string, string), Matter, Matter>.FromQuery<MatterCache>
    {
        protected override (string, string) GetId(Matter Input)
        {
            // Tuple equality compares both parts, so one matter code under two clients gives two
            // keys.
            return (Input.Client_ReferenceCode, Input.ReferenceCode);
        }
    }
}
