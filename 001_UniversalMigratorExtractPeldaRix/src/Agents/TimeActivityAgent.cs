/*
 * Converts each legacy time activity record into a time activity packet plus links from that
 * activity to its activity tags. Each link is a separate relation packet. Both outputs depend on
 * their own include flag and on whether the invoice id derived from the record's status passes the
 * time activity include's invoice filter. The string form of the record id serves as both the time
 * packet's id and the target of every tag link. This keeps the two outputs consistent with each
 * other.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Model;
#nullable enable
namespace UniversalMigrator.Extract.PeldaRix.Agents {
    internal class TimeActivityAgent : Agent<Legacy.TimeActivity, Include_Any> {
        public required Include_TimeActivity Include_TimeActivity { protected get; init; }
        public required Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity {
            protected get;
            init;
        }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.TimeActivity Input, QueryExtractorInputContext InputContext) {
            var TimeActivityId = $"{Input.Id}";
            var Category = MigrationDbContextTables.TimeActivityPacket;
            // The invoice check here gates both branches below. A record whose invoice is excluded
            // yields neither the time packet nor any tag links.
            var ArInvoiceId = GetInvoiceId(Input.Status);
            var TimeActivityEnabled = Include_TimeActivity.Includes_Invoice(ArInvoiceId);
            if (FlagOptions.IsEnabled(Include_TimeActivity) && TimeActivityEnabled) {
                // Missing hours count as zero, which gives a zero duration.
                var Hours = Input.Hours ?? 0d;
                var Duration = System.TimeSpan.FromHours(Hours);
                var HourlyRate = Input.Rate ?? 0M;
                var Amount = Input.Amount ?? 0M;
                // Only non-billable entries with no amount (null or zero) get a computed total.
                // For example, 1.5 hours at a rate of 200 gives 300. Billable entries keep their
                // stored amount even when it is zero.
                if (!Input.Billable && Amount == 0M) {
                    Amount = ((decimal)Hours) * HourlyRate;
                }

                // The user falls back from recorder to timekeeper to the attorney key. If all
                // three are null, the interpolated id is empty.
                var UserSk = Input.Recorder_User_Sk ?? Input.Timekeeper_User_Sk ?? Input.Atty_User_Sk;

                var Time = new Frame<TimeActivityPacket>
                {
                    Original =
                    {
                        Status = GetStatus(Input.Status),
                        Id = TimeActivityId,
                        Description = new[] {
                                            Input.General_Notes ?? $"",
                                            Input.Detail_Notes ?? $"",
                                        }
                                            .WhereIsNotBlank()
                                            .JoinLine(1),
                        Date = Input.Timeslip_Date_Local.WithTimeZone(TargetTimeZone.Value),
                        Duration = Duration,
                        HourlyRate = HourlyRate,
                        IsBillable = Input.Billable,
                        Total = { Override = Amount },
                        Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
                        ArInvoice = { Id = ArInvoiceId },
                        TimeActivityTemplate = { Id = $"{Input.Time_Code_Sk}" },
                        User = { Id = $"{UserSk}" },
                        Created =
                        {
                            At = GetCreatedAt(Input),
                            By = PolymorphicIds.FromUser(GetCreatedBy(Input, Input.Recorder_User_Sk)),
                            OnBehalfOf = PolymorphicIds.FromUser($"{Input.Timekeeper_User_Sk}")
                        },
                        Updated =
                        {
                            At = GetUpdatedAt(Input),
                            By = PolymorphicIds.FromUser(GetUpdatedBy(Input)),
                        },
                    },
                }.Create();
                yield return Time;
            }

            if (FlagOptions.IsEnabled(Include_ActivityTagRelatedTimeActivity) && TimeActivityEnabled) {
                // Nulls are dropped and duplicates removed. Task and activity codes of 7 and 7
                // therefore produce one link, not two.
                var IdSources = new long?[] { Input.Task_Code_Sk, Input.Activity_Code_Sk }
                    .WhereIsNotNull()
                    .Distinct()
                    .ToList();
                foreach (var TagSk in IdSources) {
                    // The relation id combines the time activity id and the tag key, so each pair
                    // gets its own id.
                    var RelatedActivityTag = new Frame<ActivityTagRelatedEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(TimeActivityId, $"{TagSk}"),
                            ActivityTag = { Id = $"{TagSk}" },
                            RelatedTo = PolymorphicIds.From(TimeActivityId, Category),
                        },
                    }.Create();
                    yield return RelatedActivityTag;
                }
            }
        }

    }
}
