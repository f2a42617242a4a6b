/*
 * Maps each legacy expense entry to one expense activity frame, but only when the expense activity
 * include accepts the entry's invoice id. Otherwise it yields nothing. The frame carries a status
 * derived from the status code, a total of amount plus tax, and the unit count. It also carries
 * links to the parent matter, the invoice and the expense template. Its creation time is shifted
 * to the target time zone, and the creator is resolved from a reference code. The whole input is
 * serialized as source content.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Affinity.Agents;

using global::UniversalMigrator.Extract.Affinity.Legacy;
using global::UniversalMigrator.Storage;

internal class ExpenseEntryAgent : Agent<ExpenseEntry, Include_Any>
{
    /// <inheritdoc />
    public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }

    /// <inheritdoc />
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseEntry Input, QueryExtractorInputContext InputContext)
    {
        // The ids are interpolated into strings because the frame ids and the include check take
        // them as text.
        var Id = $"{Input.Id}";
        // This one string both gates the entry and fills the ArInvoice link, so the filter and the
        // link always agree.
        var AdInvoiceId = $"{Input.InvoiceId}";
        var StatusCode = Input.StatusCode;

        // Normal and Reversed codes both map to Active, Cancelled maps to Discarded, and any other
        // code falls back to Active. The total override starts from a decimal zero, so an amount
        // of 100 with tax of 13 gives 113 in decimal arithmetic. Created.At and Date use the same
        // converted Created_At value.
        if (Include_ExpenseActivity.Includes_Invoice(AdInvoiceId))
            yield return new Frame<ExpenseActivityPacket>
            {
                Original =
                {
                    Status = StatusCode switch
                    {
                        ActivityStatus.Normal => PacketStatus.Active,
                        ActivityStatus.Reversed => PacketStatus.Active,
                        ActivityStatus.Cancelled => PacketStatus.Discarded,
                        _ => PacketStatus.Active,
                    },
                    Id = Id,
                    Description = Input.Description,
                    Date = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                    Total =
                    {
                        Override = 0M + Input.Amount + Input.Tax,
                    },
                    Unit =
                    {
                        Count = Input.Units,
                    },
                    Parent =
                    {
                        Type = MigrationDbContextTables.MatterPacket,
                        Id = $"{Input.MatterId}",
                    },
                    ArInvoice =
                    {
                        Id = AdInvoiceId,
                    },
                    ExpenseActivityTemplate =
                    {
                        Id = Input.ExpenseActivityTemplate_Id,
                    },
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(GetUserId_ByReferenceCode(Input.Created_ByReferenceCode)),
                    },
                },
                Source =
                {
                    Content = SerializeToString(Input),
                },
            }.Create();
    }
}
