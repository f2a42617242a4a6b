/*
 * Converts each legacy time entry into a time activity packet when the include switch accepts its
 * invoice id. The packet is linked to a matter, a template and a user found in caches keyed by the
 * legacy matter id, activity code and timekeeper id. Inactive entries are still emitted, marked
 * Deleted.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3PracticeMaster.Caching;
using UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Agents
{
    internal class ActivityTimeAgent : Agent<Legacy.ActivityTime, Include_Any>
    {
        public required Include_TimeActivity Include_TimeActivity { protected get; init; }
        public required UserCache_ByEmpl Users { protected get; init; }
        public required ActivityTemplateCache_ByTCode ActivityTags { protected get; init; }
        public required MatterCache_ByReferenceCode Matters { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.ActivityTime Input, QueryExtractorInputContext InputContext)
        {
            var @do = $"{Input.Id}";

            var invoiceId = $"{Input.InvoiceId}";

            // The invoice id text serves both as the filter key and as the ArInvoice link, so
            // entries tied to an invoice the switch rejects are skipped and produce no packet.
            if (Include_TimeActivity.Includes_Invoice(invoiceId))
            {
                // Each cached lookup takes the first match's Id; when FirstOrDefault returns null,
                // the interpolation stores an empty string as the link. Quantity 0.25 becomes a
                // 15-minute Duration.
                var @add = new Storage.Frame<Storage.TimeActivityPacket>
                {
                    Original =
                    {
                        Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted,
                        Id = @do,
                        Description = Input.Description,
                        Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
                        Duration = TimeSpan.FromHours((double)Input.Quantity),
                        HourlyRate = Input.Rate,
                        Total = { Override = Input.Amount },
                        Parent = Storage.PolymorphicIds.From($"{Matters.ByIds[Input.MatterId].FirstOrDefault()?.Id}", MigrationDbContextTables.MatterPacket),
                        ArInvoice = { Id = invoiceId },
                        TimeActivityTemplate = { Id = $"{ActivityTags.ByIds[Input.ActivityCode].FirstOrDefault()?.Id}" },
                        User = { Id = $"{Users.ByIds[Input.TimeKeeperId].FirstOrDefault()?.Id}" }
                    }
                };
                yield return add.Create();
            }
        }
    }
}
