/*
 * Handles fee activity packets with the same gate as the expense agent: a default client must
 * exist, the packet must have no result id, and the options must include its invoice. Inside that
 * gate it resolves the nullable matter id and the reporting user id from the Matters and Users
 * maps. When the gate fails it returns null.
 */
using CYNOVIA.FenviRex;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Common.FenviRex.Endpoints;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.FenviRex.Agents
{
    internal class ActivityFeeEntryAgent
        : Agent<FeeActivityPacket, long, TimeActivityJson, Include_FeeActivity_Unbilled>
    {
        public required Map_Id_To_Result<MatterPacket, long> Matters { protected get; init; }

        public required Map_Id_To_Result<UserPacket, long> Users { protected get; init; }

        public required UserApiCache UserApiCache { protected get; init; }

        public required RateApiCache Rates { protected get; init; }

        protected override async Task<TimeActivityJson?> InjectItemAsync(Frame<FeeActivityPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            TimeActivityJson? output = default;
            var client = ApiClients.DefaultClient;

            if (client is not null && Input.Result.Id.IsBlank() && Options.Includes_Invoice(Input.Final.ArInvoice.Id))
            {
                var matterId = StorageAccess.GetIfPresentOrThrow(Input, Matters, x => x.Final.Parent.Id);
                var reporter = StorageAccess.GetOrThrow(Input, Users, x => x.Final.User.Id);

                throw new InvalidOperationException();
            }
            
            return output;
        }
    }
}
