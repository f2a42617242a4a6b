/*
 * Turns fee-activity records from the FeeActivityApiQuery cache into FeeActivityPacket frames, at
 * most one per record. A record is emitted only when Include_FeeActivity accepts its invoice id.
 * Each packet carries the description, date, billability and total, plus links to the matter,
 * invoice, template and user, and keeps the raw JSON as its source.
 */
#nullable disable
#pragma warning disable CS4014
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawcus.Agents;
using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawcus.Agents;


internal class FeeActivityAgent : Agent<FeeActivityJson, Include_Any>
{
    public required Include_FeeActivity Include_FeeActivity { protected get; init; }


    public required FeeActivityApiQuery Cache { protected get; init; }


    protected override async IAsyncEnumerable<object> ConvertItemAsync
    (
        FeeActivityJson Input,
        QueryExtractorInputContext InputContext
    )
    {
        // Null ids become empty strings before they reach the filter and the packet.
        var Id = Input.Id ?? "";
        var Invoice_Id = Input.Invoice_Id ?? "";

        // When the filter rejects the invoice id, the record produces no frame.
        if (Include_FeeActivity.Includes_Invoice(Invoice_Id))
        {
            yield return new Frame<FeeActivityPacket>()
                .With( x =>
                {
                    x.Original.Id = Id;

                    x.Original.Description = Input.Description.Coalesce();
                    x.Original.Date = Input.Date;
                    // Only an explicit true marks the fee non-billable; a null flag gives
                    // IsBillable true.
                    x.Original.IsBillable = Input.Is_Non_Billable is not true;
                    // A missing total is stored as an override of 0, and unlike expenses no unit
                    // count is set.
                    x.Original.Total.Override = Input.Total ?? 0;

                    // The matter id is interpolated, with null giving "", and is tagged for the
                    // matter packet table.
                    x.Original.Parent = PolymorphicIds.From($"{Input.Matter_Id}", MigrationDbContextTables.MatterPacket);
                    x.Original.ArInvoice.Id = Invoice_Id;
                    x.Original.FeeActivityTemplate.Id = Input.Activity_Id ?? "";
                    // The user id is converted to a string the same way, with "" for null.
                    x.Original.User.Id = $"{Input.User_Id}";

                    x.Original.Created.At = Input.Created_At;
                    x.Original.Created.By = PolymorphicIds.FromUser($"{Input.Created_By}");
                    x.Original.Updated.At = Input.Updated_At;

                    x.Source.Content = Serialize(Input);
                })
                .Create()
            ;
        }
    }


    protected override IAsyncEnumerable<FeeActivityJson> GetItemsAsync
    (
        CancellationToken Token
    )
    {
        // Items come straight from the injected query; the token is unused.
        return Cache;
    }
}
