/*
 * Turns each cached fee activity record into at most one fee activity packet. GetItemsAsync
 * supplies the injected Cache, and ConvertItemAsync maps each record's fields onto a frame. A
 * record yields a packet only when the options include its invoice id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

internal class FeeActivityAgent : Agent<FeeActivityJson, Include_FeeActivity>
{
    public required FeeActivityCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(FeeActivityJson Input, QueryExtractorInputContext InputContext)
    {
        // The description is built from the non-blank values among the record's own description
        // and its billing item name, in that order.
        var description = StringExtensions.Coalesce(StringExtensions_NullAndEmpty.WhereIsNotBlank(new[] { Input.Description, Input.Item_Ref?.Name }));

        var invoiceId = GetInvoiceId(Input.Is_Billed);

        if (Options.Includes_Invoice(invoiceId))
        {
            var f = new Frame<FeeActivityPacket>();

            f.Original.Id = Input.Id;
            f.Original.Description = description;
            f.Original.Date = Input.Date;
            f.Original.IsBillable = Input.Is_Billable;
            // The total is derived from quantity and price rather than read from the record; for
            // example, a quantity of 1.5 at price 200 gives 300.
            f.Original.Total.Override = Input.Qty * Input.Price;
            
            f.Original.Unit.Rate = Input.Price;
            f.Original.Unit.Count = Input.Qty;
            
            // A missing matter, item or user reference becomes CommonHelpers.Unknown.
            f.Original.Parent = PolymorphicIds.From(Input.Matter_Ref?.Id ?? CommonHelpers.Unknown, MigrationDbContextTables.MatterPacket);
            f.Original.ArInvoice.Id = invoiceId;
            f.Original.FeeActivityTemplate.Id = Input.Item_Ref?.Id ?? CommonHelpers.Unknown;
            f.Original.User.Id = Input.Billed_By_User_Ref?.Id ?? CommonHelpers.Unknown;
            // The creator is the same billing user as User.Id, so both fall back to Unknown
            // together when that user reference is missing.
            f.Original.Created.By = PolymorphicIds.FromUser(Input.Billed_By_User_Ref?.Id ?? CommonHelpers.Unknown);

            f.Source.Content = Serialize(Input);

            yield return f.WithMeta(Input).Create();
        }
    }

    protected override IAsyncEnumerable<FeeActivityJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
