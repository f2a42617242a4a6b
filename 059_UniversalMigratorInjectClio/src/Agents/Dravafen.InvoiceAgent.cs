/*
 * Injects receivable invoices into Clio as fee activities and records each outcome as an
 * InvoiceResult id. A frame with a blank result id creates an activity, but only when it has a
 * nonzero outstanding amount and is not archived. A frame whose stored id parses to an activity
 * updates that activity with the same data. Any other stored id throws.
 */
using CYNOVIA.Clio.Entities;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using UniversalMigrator.Common.Clio.Agents.Lookups;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Inject.Clio.Agents;

using CYNOVIA.Clio.Http.Exceptions;
using CYNOVIA.Clio.Http.Operations;
using CYNOVIA.Clio.Http.Sol;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Common.Extensions;
using static UniversalMigrator.Common.Clio.PluralKitConstants;

class InvoiceAgent : Agent<ArInvoicePacket, ActivityJson, Include_ArInvoiceAsExpenseActivity>
{
    /// <summary>
    /// Wraps a bill or an activity in an InvoiceResult before the base class turns it into an id,
    /// so the stored id shows which kind it is. Other results pass through unchanged.
    /// </summary>
    protected override string GetResultId(object? Result)
    {
        if (Result is BillJson Bill)
        {
            Result = InvoiceResult.FromBillId(Bill.Id);
        }
        else if (Result is ActivityJson Activity)
        {
            Result = InvoiceResult.FromActivityId(Activity.Id);
        }

        return base.GetResultId(Result);
    }

    protected override async Task<ActivityJson?> InjectItemAsync(Frame<ArInvoicePacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        ActivityJson? Activity = null;

        if (ApiClients.DefaultClient is { } Client)
        {
            // Falls back from the due date to the created date, then to the migration start. For
            // example, with no due date but a created date, the created date is used.
            var Date = Input.Final.Due.At ?? Input.Final.Created.At ?? MigrationStartedAt.Value;
            var Price = Input.Final.Outstanding.Override;
            FeeActivityRequest Request = new FeeActivityRequest
            {
                Date = Date,
                Price = Price,
                Note = Input.Final.TimeEntry_Description_Computed()
            };

            // A blank result id means the invoice has not been injected yet.
            if (Input.Result.Id.IsBlank())
            {
                // When the price is 0 or the status is Archived, nothing is created and null is
                // returned.
                if (Price != decimal.Zero && Input.Final.Status != PacketStatus.Archived && Activity is null)
                {
                    Activity = await Client.WithoutCaching.Activities.AddItem
                        .ByData(Request).AsDataOrExceptionAsync();
                }
            }
            else if (InvoiceResult.TryParse(Input.Result.Id, null, out var resultId) && resultId.ActivityId is {} Id)
            {
                if (Activity == null) Activity = await Client.WithoutCaching.Activities.UpdateItem
                    .WithId(Id).ByData(Request).AsDataOrExceptionAsync();
            }
            else
            {
                // Reached when the stored id does not parse or carries no activity id, for example
                // an id recorded from a bill.
                throw InvoiceResult.InvoiceMustBeActivity();
            }
        }

        return Activity;
    }

    /// <summary>
    /// Adds no filtering of its own, so the base plan applies as it is.
    /// </summary>
    protected override IQueryable<Frame<ArInvoicePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<ArInvoicePacket>> DbSet)
    {
        return base.ActionPlanBuilder_ApplyFilter(DbSet);
    }
}
