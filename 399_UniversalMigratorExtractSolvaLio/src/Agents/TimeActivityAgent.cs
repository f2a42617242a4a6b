/*
 * Converts each legacy TimeActivity row into one time-activity packet. The include switch filters
 * rows by their InvoiceId rather than by a plain on/off flag. The packet records the date,
 * duration, rate and total, and references the parent matter, the invoice and the user.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.SolvaLio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SolvaLio.Agents;

class TimeActivityAgent
    : Agent<TimeActivity, Include_Any> {
    public required
        Include_TimeActivity
        Include_TimeActivity {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object>
        ConvertItemAsync(TimeActivity Input,
            QueryExtractorInputContext InputContext) {
        if (Include_TimeActivity.Includes_Invoice(Input.InvoiceId)) {
            var Output = new Frame<
                TimeActivityPacket>();

            // creation
            Output.Original.Id = Input.Id;
            Output.Original.Description = Input.Description;

            // The legacy date is converted with ToDateTime before it is stored.
            Output.Original.Date = Input.Date.ToDateTime();
            Output.Original.Duration = Input.Duration;
            Output.Original.HourlyRate = Input.HourlyRate;
            // The legacy Total goes into Total.Override, stored alongside Duration and HourlyRate
            // rather than computed from them here.
            Output.Original.Total.Override = Input.Total;

            // The parent is a polymorphic id that points at the matter packet table.
            Output.Original.Parent = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket);

            Output.Original.ArInvoice.Id = Input.InvoiceId;
            Output.Original.User.Id = Input.UserId;


            // modification metadata
            Output.Original.Created.At = Input.Created_At;

            yield return Output.Create();
        }
    }
}
