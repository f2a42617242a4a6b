/*
 * Injects an AR invoice into Lawmatics as an expense activity on its matter. The invoice reaches a
 * matter in two lookups, first through the InvoiceId_To_MatterIds join map and then through
 * MatterResults, and a missing link at either step throws. The expense is always billable and is
 * owned by the agent context's user. Its cost is the outstanding amount in cents. It is sent only
 * under the conditions checked near the end; otherwise the method returns null.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Lawmatics.Agents;



internal class InvoiceAsExpenseActivityAgent : Agent<ArInvoicePacket, Include_ArInvoice, JsonBase>
{
    public required Map_InvoiceId_To_MatterId InvoiceId_To_MatterIds { protected get; init; }
    public required Map_Id_To_Result<MatterPacket, string> MatterResults { protected get; init; }
    public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }


    protected override async Task<JsonBase> InjectItemAsync(Frame<ArInvoicePacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        JsonBase? Json = null;

        // Only the first joined value is used. FirstOrDefault yields null when the invoice has no
        // joined values, and the blank check below then throws MissingJoin.
        string MatterAndInvoicePacketId = InvoiceId_To_MatterIds.Key_To_Values[Input.Id].FirstOrDefault();

        if (MatterAndInvoicePacketId.IsBlank())
        {
            throw FrameExceptions.MissingJoin<ArInvoiceRelatedEntityPacket>.WithId(Input.Id, Types.MatterAndInvoice);
        }

        // The key into the matter results is the join packet id, not the invoice id.
        string MatterId = MatterResults.Id_To_Value.GetOrThrow(MatterAndInvoicePacketId, FrameExceptions.MissingMatter);

        Context.Logger.Information("Invoicing as an expense currently because there are expenses on this invoice");
        Context.Logger.Information("Matter and invoice packet ID is ({MatterAndInvoicePacketId})", MatterAndInvoicePacketId);
        Context.Logger.Information("Matter ID is ({MatterId})", MatterId);

        string UserId = AgentContext.User.Id;

        string Description = Input.Final.TimeEntry_Description_Computed();

        // The long cast truncates, so an outstanding override of 250.755 gives 25075.5 and then
        // 25075 cents.
        long Cost_Cents = (long)(Input.Final.Outstanding.Override * 100);

        ExpenseActivityCommand Command = new ExpenseActivityCommand
        {
            Contactable_Id = MatterId,
            Contactable_Type = JsonType.Matter,

            User_Id = UserId,

            Expensed_At = Input.Final.Due_At_Computed().ToOptional().NotNullable(), // Uniquely required
            Description = Description, // Uniquely required

            Billable = true, 

            Cost_Cents = Cost_Cents
        };


        Command = AgentHelpers.WithMeta(Command, Input.Final, Users);
        Command = Fix(Command, UserId);


        // An expense with no prior result id and zero cost is skipped, while one that already
        // exists is updated even at zero cost. Finalized invoices are never sent, and any skipped
        // item returns null.
        if (Input.Result.Id.IsBlank() == false || Cost_Cents != 0)
        {
            if (Input.Final.Status != PacketStatus.Finalized)
            {
                Json = await AgentContext.ApiClient.ExpenseActivity.UpsertItemAsync(Input.Result.Id, Command).DefaultAwait();
            }
        }

        return Json;
    }
   
}
