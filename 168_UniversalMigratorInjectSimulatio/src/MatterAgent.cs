/*
 * Validates each matter frame against previously loaded contacts and practice areas, then checks
 * its subject and status before accepting it, returning the result synchronously.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents
{
    class MatterAgent : Agent<MatterPacket, Include_Matter>
    {
        public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }
        public required Map_Id_To_Result<PracticeAreaPacket, string> PracticeAreas { protected get; init; }
        
        protected override Task<string> InjectItemAsync(
           Frame<MatterPacket> Input,
           ConcurrentInjectorAgent9Context Context
        )
        {
            // Looks up the client contact id in Contacts; the returned value is discarded.
            StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.ClientContact.Id);
            // Uses the if-present variant for the practice area, unlike the client contact lookup
            // above.
            StorageAccess.GetIfPresentOrThrow(Input, PracticeAreas, x => x.Final.PracticeArea.Id);

            Require(Input, Input.Final.Subject);
            StorageAccess.AssertIfInvalid(Input, Input.Final.Status, x => x.Final.Status, [ PacketStatus.Prospective, PacketStatus.Active, PacketStatus.Closed ]);

            return Task.FromResult(Accept(Input));
        }
    }
}
