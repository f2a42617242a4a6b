/*
 * Links each receivable invoice that was already injected as an activity to its related matter in
 * Clio. For each related-entity frame it looks up the activity recorded for the invoice and the id
 * recorded for the matter. It then sends an activity update that carries only the matter id. The
 * plan filter limits the work to relations whose target is a matter packet.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using Microsoft.EntityFrameworkCore.Storage;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Common.Clio.Agents.Lookups;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents;

using CYNOVIA.Clio.Entities;
using CYNOVIA.Clio.Http.Operations;
using CYNOVIA.Clio.Http.Sol;
using UniversalMigrator.Agents;

class ArInvoiceRelatedMatterAgent : Agent<ArInvoiceRelatedEntityPacket, ActivityJson, Include_ArInvoiceRelatedMatter>
{
    /// <summary>
    /// Holds the InvoiceResult recorded for each invoice packet, which is where the activity id to
    /// update comes from.
    /// </summary>
    public required Map_Id_To_Result<ArInvoicePacket, InvoiceResult> InvoiceResults { protected get; init; }
    public required Map_Id_To_Result<MatterPacket, long> MatterResults { protected get; init; }
    protected override async Task<ActivityJson?> InjectItemAsync(Frame<ArInvoiceRelatedEntityPacket> Input,
        ConcurrentInjectorAgent9Context Context)
    {
        ActivityJson? ResultActivity = null;

        // Both lookups throw instead of going on when the invoice or the matter has no recorded
        // result, so a relation cannot be applied before both sides exist.
        var Activity = StorageAccess.GetOrThrow(Input, InvoiceResults, x => x.Final.ArInvoice.Id);
        var matterId = StorageAccess.GetOrThrow(Input, MatterResults, x => x.Final.RelatedTo.Id);

        // The request sets only Matter_Id, so the update moves the activity to the matter without
        // resending its date, price or note.
        FeeActivityRequest Request = new FeeActivityRequest
        {
            Matter_Id = matterId
        };

        // When no default client is set, no call is made and null is returned.
        if (ApiClients.DefaultClient is { } Client)
        {
            if (Activity?.ActivityId is {} id)
            {
                ResultActivity = await Client.WithoutCaching.Activities.UpdateItem
                    .WithId(id).ByData(Request).AsDataOrExceptionAsync();
            }
            else
            {
                // An invoice recorded without an ActivityId, such as one held as a bill, cannot be
                // linked this way, so the frame fails.
                throw InvoiceResult.InvoiceMustBeActivity();
            }
        }

        return ResultActivity;
    }

    protected override IQueryable<Frame<ArInvoiceRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<ArInvoiceRelatedEntityPacket>> DbSet)
    {
        var IQueryable = base.ActionPlanBuilder_ApplyFilter(DbSet);

        // Relations pointing at any other packet type are left out of this agent's plan.
        return IQueryable.Where(Input =>
            Input.Final.RelatedTo.Type == MigrationDbContextTables.MatterPacket);
    }
}
