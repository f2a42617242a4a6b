/*
 * Indexes MatterCache by matter: GetId returns only the Matter's ReferenceCode, without its
 * client's code.
 */
using UniversalMigrator.Extract.LandeTro.Legacy;

namespace UniversalMigrator.Extract.LandeTro.Agents
{
    internal class MatterCache_ByReferenceCode : AsyncLookup<string, Matter, Matter>.FromQuery<MatterCache>
    {
        protected override string GetId(Matter Input)
        {
            return Input.ReferenceCode;
        }
    }
}
