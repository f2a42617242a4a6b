/*
 * Picks one resolved client per matter by taking the first candidate grouped under each matter in
 * MatterPotentialClients_ByMatterId. The result is keyed again by MatterId.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.DynamicTables;
using UniversalMigrator.Extract.ProLaw.Legacy;

namespace UniversalMigrator.Extract.ProLaw.Legacy
{
    internal class MatterResolvedClient_ByMatterId : AsyncDictionary<string, MatterParticipatingContact>
    {
        public required MatterPotentialClients_ByMatterId Cache { protected get; init; }

        protected override string GetId(MatterParticipatingContact Input) => Input.MatterId;

        protected override async IAsyncEnumerable<MatterParticipatingContact> GetValuesAsync()
        {
            foreach (var Matter in Cache.ByIds)
            {
                // A matter with no candidates is skipped. With several candidates, the first in
                // the group's order is chosen.
                var Client = Matter.ToList().FirstOrDefault();

                if (Client != null)
                    yield return Client;
            }
        }
    }
}
