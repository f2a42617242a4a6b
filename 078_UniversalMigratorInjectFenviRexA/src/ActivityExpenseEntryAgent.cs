/*
 * Posts one expense activity packet through the FenviRex API client as an expense activity entry.
 * InjectItemAsync acts only when a default client exists, the packet has no result id yet, and the
 * options include its invoice; otherwise it returns null. It resolves the matter and reporting
 * user through the Matters and Users maps, computes quantity and unit price from the packet, and
 * returns the JSON that the ExpenseActivity endpoint sends back.
 */
using System.Text.Json;

using CYNOVIA.FenviRex;

using System.Linq.Expressions;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Common.FenviRex.Endpoints;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.FenviRex.Agents
{
    internal class ActivityExpenseEntryAgent
        : Agent<ExpenseActivityPacket, long, ExpenseActivityJson, Include_ExpenseActivity_Unbilled>
    {
        public required Map_Id_To_Result<MatterPacket, long> Matters { protected get; init; }

        public required Map_Id_To_Result<UserPacket, long> Users { protected get; init; }

        public required UserApiCache UserApiCache { protected get; init; }

        protected override async Task<ExpenseActivityJson?> InjectItemAsync(Frame<ExpenseActivityPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            ExpenseActivityJson? output = default;
            var client = ApiClients.DefaultClient;

            // All three checks must pass; a packet whose result id is already set is left alone
            // and yields null.
            if (client is not null && Input.Result.Id.IsBlank() && Options.Includes_Invoice(Input.Final.ArInvoice.Id))
            {
                // The matter id is nullable and goes into Matter_Id as it is, while the user id is
                // a plain long.
                long? matterId = StorageAccess.GetIfPresentOrThrow(Input, Matters, x => x.Final.Parent.Id);
                long reporter = StorageAccess.GetOrThrow(Input, Users, x => x.Final.User.Id);

                decimal quantity = default, units = default, portion = default;
                Input.Final.Values_Computed(out quantity, out units, out portion);

                // Non-billable entries keep their quantity but are sent with a unit price of zero.
                if (!Input.Final.IsBillable)
                    units = default;

                // An entry with no date of its own takes the time the migration started.
                output = await client.ExpenseActivity.AddAsync(new ExpenseActivityRequest
                {
                    Matter_Id = matterId,
                    CreatedBy_Participant_Id = reporter,
                    Description = Input.Final.SubjectAndDescription_Computed(),
                    Date = Input.Final.Date ?? MigrationStartedAt.Value,
                    Quantity = quantity,
                    UnitPrice = units,
                });
            }

            return output;
        }
    }
}
