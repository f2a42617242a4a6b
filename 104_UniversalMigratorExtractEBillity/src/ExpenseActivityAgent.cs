/*
 * Converts each expense entry CSV row into one expense activity packet, but only when the include
 * setting accepts the row's invoice id. The packet links to its matter through Project_Id, and to
 * its invoice, template and user by id strings. The description, date, total, unit rate and
 * quantity are copied from the row. Rows come from the injected ExpenseActivityCsvQuery that
 * GetItemsAsync returns.
 */
using CsvHelper;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.EBillity;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EBillity.Agents
{
    internal class ExpenseActivityAgent : Agent<ExpenseActivityCsv, Include_Any>
    {
        public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
        public required ExpenseActivityCsvQuery Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivityCsv Input, QueryExtractorInputContext InputContext)
        {
            // The invoice id goes through ZeroIsNull before the include check sees it; a row that
            // fails the check yields nothing.
            if (Include_ExpenseActivity.Includes_Invoice(Input.Invoice_Id.ZeroIsNull()))
            {
                // The activity id uses the raw ExpenseEntry_Id, while the template id below uses
                // its ZeroIsNull form; entry 57 gives "57" for both.
                string ActivityId = $"{Input.ExpenseEntry_Id}";

                var InvoiceId = Input.Invoice_Id.ZeroIsNull()!;
                var MemberId = Input.ExpenseEntry_Id.ZeroIsNull()!;
                var UserId = Input.User_Id.ZeroIsNull()!;
                var MatterId = Input.Project_Id.ZeroIsNull()!;

                var fr = new Frame<ExpenseActivityPacket>();
                fr.Original.Id = ActivityId;

                fr.Original.Description = Input.Description.Coalesce();
                fr.Original.Date = Input.ExpenseEntryDate;
                // TotalCost is stored as an override next to the unit rate and count, so the
                // packet carries the source total as given.
                fr.Original.Total.Override = Input.TotalCost;
                fr.Original.Unit.Rate = Input.Cost;
                fr.Original.Unit.Count = Input.Quantity;

                // The parent is the matter, referenced by the project id together with the matter
                // table name.
                fr.Original.Parent = PolymorphicIds.From($"{MatterId}", MigrationDbContextTables.MatterPacket);
                fr.Original.ArInvoice.Id = $"{InvoiceId}";
                fr.Original.ExpenseActivityTemplate.Id = $"{MemberId}";
                fr.Original.User.Id = $"{UserId}";

                fr.Original.Created.At = Input.InsertedDate;
                fr.Original.Updated.At = Input.UpdatedDate;

                fr.Source.Content = Serialize(Input);
                yield return fr.Create();
            }
        }


        protected override IAsyncEnumerable<ExpenseActivityCsv> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
