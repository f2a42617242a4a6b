/*
 * Turns each cached time entry into a time activity packet frame, but only for entries whose
 * mapped invoice id the include settings accept. The frame links the entry to its matter, invoice,
 * activity template and user through mapped ids. It keeps the serialized entry as its source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Galnonix.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galnonix.Agents
{
    /// <summary>Agent component to process time entries.</summary>
    internal class TimeActivityAgent : Agent<TimeEntryJson, Include_Any>
    {
        /// <summary>Gets how to process time activities.</summary>
        public required Include_TimeActivity Include_TimeActivity { protected get; init; }

        /// <summary>Gets or sets the cache.</summary>
        public required TimeEntryApiQuery Cache { protected get; init; }

        /// <inheritdoc/>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeEntryJson Input, QueryExtractorInputContext InputContext)
        {
            // A missing id throws even for entries that the invoice filter would have skipped.
            string id = Input.Id ?? throw new InvalidDataException();
            string invoiceid = GetId(Input.InvoiceId);

            if (Include_TimeActivity.Includes_Invoice(invoiceid))
            {
                Frame<TimeActivityPacket> Output = new();
                Output.Original.Id = id;
                Output.Original.Description = Input.Explanation.Coalesce();
                Output.Original.Date = Converters.FromLongDate(Input.EntryDate);
                // The raw seconds become a span; for example, 5400 becomes 1 hour 30 minutes.
                Output.Original.Duration = TimeSpan.FromSeconds(Input.Seconds);
                Output.Original.HourlyRate = Input.Rate;
                // The case file id becomes a polymorphic parent tagged with the matter packet
                // table, so the parent resolves against matters.
                Output.Original.Parent = PolymorphicIds.From(GetId(Input.CasefileId), MigrationDbContextTables.MatterPacket);
                // This reuses the mapped invoice id that the filter above already accepted.
                Output.Original.ArInvoice.Id = invoiceid;
                Output.Original.TimeActivityTemplate.Id = GetId(Input.ActivityId);
                Output.Original.User.Id = GetUserId(Input.UserId);
                Output.Original.Created.At = Input.Created;
                Output.Original.Updated.At = Input.Modified;

                Output.Source.Content = Serialize(Input);
                yield return Output.Create();
            }
        }

        /// <inheritdoc/>
        protected override IAsyncEnumerable<TimeEntryJson> GetItemsAsync(CancellationToken Token = default)
        {
            return Cache;
        }
    }
}
