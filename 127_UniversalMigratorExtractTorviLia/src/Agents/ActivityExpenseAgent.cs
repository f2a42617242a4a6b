/*
 * Turns each legacy activity expense into an expense activity packet frame, emitted only when the
 * expense's invoice passes the expense-activity include filter. ConvertItemAsync resolves the
 * invoice, matter and description and yields at most one frame per input, with GetDescription
 * reading the shared description cache.
 */
namespace UniversalMigrator.Extract.TorviLia.Agents;

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TorviLia.Legacy;
using UniversalMigrator.Storage;


internal class ActivityExpenseAgent
    : Agent<ActivityExpense,Include_Any>
{
    public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
    public required ActivityExpenseDescriptionCache_ByLookupCodeByValueKey Cache { protected get; init; }

    /// <summary>
    /// Looks up the description parts for the code and key pair, orders them by DisplayOrder and
    /// joins their values with JoinSpace; a missing cache entry gives an empty string, never null.
    /// </summary>
    protected string GetDescription( string LookupCode,long? LookUpKey )
    {
        string ReturnValue = "";

        var Values = Cache.ByIds.TryGetValue((LookupCode,LookUpKey),null);

        if ( Values != null )
            {
            ReturnValue = Values.OrderBy(x => x.DisplayOrder).Select(x => x.Value).ToImmutableArray().JoinSpace();
            }

        return ReturnValue;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync( ActivityExpense Input, QueryExtractorInputContext InputContext )
    {
        // All five key parts go into the id, so rows differing in any one of them become distinct
        // packets.
        var CurrentId = Frame.AggregateId($"{Input.Id.AXP}",$"{Input.Id.ATM}",Input.Id.INV,Input.Id.CLI,Input.Id.MTR);
        var CurrentInvoiceId = GetInvoiceId(Input.MatterId,Input.InvoiceId);

        // A billed expense with no invoice id is pinned to UnknownInvoiceId, so it still goes
        // through the invoice include check and keeps an invoice link.
        if ( Input.IsBilled == true && CurrentInvoiceId.IsBlank() == true )
            {
            CurrentInvoiceId = UnknownInvoiceId;
            }

        // Expenses whose invoice is not included yield no frame.
        if ( Include_ExpenseActivity.Includes_Invoice(CurrentInvoiceId) == true )
            {
            var CurrentMatterId = GetMatterId(Input.MatterId);
            var CurrentDescription = GetDescription(Input.FilterCode,Input.LookUpKey);
            var CurrentQuantity = Input.Quantity_Revised;

            // A positive total with zero quantity is counted as one unit, e.g. total 40 and
            // quantity 0 gives Count 1.
            if ( Input.Total_Revised > 0 && CurrentQuantity == 0 )
                {
                CurrentQuantity = 1;
                }

            var CurrentFrame = new Frame<ExpenseActivityPacket>()
                {
                Original =
                    {
                    Id = CurrentId,
                    Description = CurrentDescription,
                    Total = { Override = Input.Total_Revised },
                    Unit = { Count = CurrentQuantity },
                    Parent = { Type = MigrationDbContextTables.MatterPacket, Id = CurrentMatterId },
                    ArInvoice = { Id = CurrentInvoiceId },
                    ExpenseActivityTemplate = { Id = Frame.AggregateId(Input.ActivityExpenseTemplateId.AXP,Input.ActivityExpenseTemplateId.ATM) },
                    User = { Id = Input.UserId },
                    }
                }.Create();

            yield return CurrentFrame;
            }
    }
}
