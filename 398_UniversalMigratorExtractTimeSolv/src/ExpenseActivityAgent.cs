/*
 * Converts each expense activity record from the query into one expense activity packet, linked by
 * id strings to its project, invoice, expense code template and firm user. GetItemsAsync supplies
 * the query as the input stream, and ConvertItemAsync yields the packet only when the include
 * switch accepts the record's invoice id string.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Common.TimeSolv.Agents;

#nullable enable

namespace UniversalMigrator.Extract.TimeSolv.Agents;

internal class ExpenseActivityAgent : Agent<ExpenseActivityJson, Include_Any>
{
    public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
    public required ExpenseActivityApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivityJson Input, QueryExtractorInputContext InputContext)
    {
        // Ids become strings through interpolation; the invoice id first passes through ZeroIsNull
        // and is then formatted.
        string Id = $"{Input.Id}";
        string? ArInvoiceId = $"{Input.InvoiceId.ZeroIsNull()}";

        // The formatted invoice id decides whether the expense is yielded at all, so this filter
        // works per invoice.
        if (Include_ExpenseActivity.Includes_Invoice(ArInvoiceId))
        {
            // TotalAmount is set as the total's Override, kept separate from the unit rate and
            // quantity taken from PricePerUnit and Quantity.
            yield return new Frame<ExpenseActivityPacket> { Original = { Id = Id, Description = Input.Notes.Coalesce(), Date = Input.Date, Total = { Override = Input.TotalAmount }, Unit = { Rate = Input.PricePerUnit, Count = Input.Quantity }, Parent = { Id = $"{Input.ProjectId}" }, ArInvoice = { Id = ArInvoiceId }, ExpenseActivityTemplate = { Id = $"{Input.ExpenseCodeId}" }, User = { Id = $"{Input.FirmUserId}" } }, Source = { Content = Serialize(Input) } }.WithMeta(Input).Create();
        }
    }

    protected override IAsyncEnumerable<ExpenseActivityJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
