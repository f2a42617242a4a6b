/*
 * Turns each AP invoice record from the injected Cache query into one ApInvoicePacket, carrying
 * dates shifted to the target time zone, totals and the vendor contact id, with the raw record
 * serialised as source content. When Include_ApInvoice is disabled, each record yields nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.FirmCentral.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

class ApInvoiceAgent : Agent<ApInvoiceJson, Include_Any>
{
    /* -------------------------------- User input ------------------------------- */

    public required Include_ApInvoice Include_ApInvoice { protected get; init; }

    public required ApInvoiceApiQuery Cache { protected get; init; }

    /* -------------------------- Internal computations -------------------------- */

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ApInvoiceJson Input, QueryExtractorInputContext InputContext)
    {
        // A missing id becomes an empty string rather than null.
        var Id = Input.Id ?? "";

        if (Include_ApInvoice.IsEnabled())
        {
            /* ------------------------------- Calculations ------------------------------ */

            var Status = PacketStatus.Active;
            // Only an exact, case-sensitive match on "Paid" marks the packet Deleted; any other
            // status keeps it Active.
            if (Input.Status.AsText().Equals("Paid")) Status = PacketStatus.Deleted;

            // Total adds base and tax for every amount line, so lines of 100 plus 10 and 50 plus 5
            // give 165; a null list gives 0.
            var Total = Input.AccountInvoicesAmounts?.Select(x => x.BaseAmount + x.TaxAmount).Sum() ?? 0;
            var Outstanding = Input.OutstandingBalance;

            /* ---------------------------------- Save ---------------------------------- */

            var Packet = new Frame<ApInvoicePacket>
            {
                Original = new()
                {
                    Status = Status,
                    Id = Id,
                    ReferenceCode = Input.Number ?? "",
                    Description = Input.Note.Coalesce(),
                    Due = { At = Input.DueDate?.WithTimeZone(TargetTimeZone.Value) },
                    Issued = { At = Input.InvoiceDate?.WithTimeZone(TargetTimeZone.Value) },
                    Outstanding = { Override = Outstanding },
                    Total = { Override = Total },
                    VendorContact = { Id = Input.VendorId.SafeFirmCentralId() }
                },
                Source = { Content = Serialize(Input) }
            }.Create();

            yield return Packet;
        }
    }

    /// <summary>
    /// Items come straight from the injected Cache; the token is not passed on.
    /// </summary>
    protected override IAsyncEnumerable<ApInvoiceJson> GetItemsAsync(System.Threading.CancellationToken Token) => Cache;
}
