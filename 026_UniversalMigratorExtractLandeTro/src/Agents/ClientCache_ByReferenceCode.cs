/*
 * Indexes ClientCache by client: GetId returns each Client's ReferenceCode as the string key of
 * its AsyncLookup base.
 */
using UniversalMigrator.Extract.LandeTro.Legacy;

namespace UniversalMigrator.Extract.LandeTro.Agents
{
    internal class ClientCache_ByReferenceCode : AsyncLookup<string, Client, Client>.FromQuery<ClientCache>
    {
        protected override string GetId(Client Input)
        {
            return Input.ReferenceCode;
        }
    }
}
