/*
 * Turns expense-activity records from the ExpenseActivityApiQuery cache into ExpenseActivityPacket
 * frames, at most one per record. A record is emitted only when Include_ExpenseActivity accepts
 * its invoice id. The packet links the record to its matter, invoice, activity template and user,
 * and keeps the raw JSON as its source.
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


internal class ExpenseActivityAgent : Agent<ExpenseActivityJson, Include_Any>
{
    public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }


    public required ExpenseActivityApiQuery Cache { protected get; init; }


    protected override async IAsyncEnumerable<object> ConvertItemAsync
    (
        ExpenseActivityJson Input,
        QueryExtractorInputContext InputContext
    )
    {
        // Null ids become empty strings, so both the invoice filter and the packet get non-null
        // values.
        var Id = Input.Id ?? "";
        var Invoice_Id = Input.Invoice_Id ?? "";

        // Records whose invoice is rejected by this filter yield no frame at all.
        if (Include_ExpenseActivity.Includes_Invoice(Invoice_Id))
        {
            yield return new Frame<ExpenseActivityPacket>()
                .With( x =>
                {
                    x.Original.Id = Id;

                    x.Original.Description = Input.Public_Note.Coalesce();
                    x.Original.Date = Input.Date;
                    // Billable only when Is_Non_Billable is exactly false; a null flag counts as
                    // non-billable, so null gives IsBillable false.
                    x.Original.IsBillable = Input.Is_Non_Billable is false;
                    // The API total becomes an override amount, and a missing total or quantity is
                    // stored as 0.
                    x.Original.Total.Override = Input.Total ?? 0;
                    x.Original.Unit.Count = Input.Quantity ?? 0;

                    // Interpolation turns a null Matter_Id into "", and the id is tagged as
                    // pointing into the matter packet table.
                    x.Original.Parent = PolymorphicIds.From($"{Input.Matter_Id}", MigrationDbContextTables.MatterPacket);
                    x.Original.ArInvoice.Id = Invoice_Id;
                    x.Original.ExpenseActivityTemplate.Id = Input.Activity_Id ?? "";
                    // Interpolating the user id yields a string, with "" when User_Id is null.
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


    protected override IAsyncEnumerable<ExpenseActivityJson> GetItemsAsync
    (
        CancellationToken Token
    )
    {
        // Items come straight from the injected query; the token is unused.
        return Cache;
    }
}
