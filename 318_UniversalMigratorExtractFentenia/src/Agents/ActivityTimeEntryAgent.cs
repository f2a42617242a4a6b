/*
 * Turns each time entry into output packets: one time activity for the entry, plus one link for
 * each distinct activity tag the entry carries. Both kinds of output require the entry's invoice
 * to be included, and each is also gated by its own include switch. The activity id is built once
 * and reused as the link target and inside each link id. Billing-code ids go through the same
 * GetBillingCodeId helper that BillingCodeAgent uses, so template and tag references match the ids
 * of the packets that agent emits.
 */
using System.Collections.Generic;
using System.Linq;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents
{
    internal class ActivityTimeEntryAgent : Agent<ActivityTimeEntry, Include_Any>
    {
        public required Include_TimeActivity Include_TimeActivity { protected get; init; }
        public required Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { protected get; init; }


        protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityTimeEntry Input, QueryExtractorInputContext InputContext)
        {
            // The activity id combines the entry id with its matter id, and the tag links below
            // depend on this exact value.
            string activityId = Frame.AggregateId($"{Input.Id}", $"{Input.MatterId}");

            string timeActivityEntityType = MigrationDbContextTables.TimeActivityPacket;

            string invoiceId = $"{Input.InvoiceId}";
            // This check gates both branches, so an entry whose invoice is not included yields
            // nothing.
            bool activityForInvoice = Include_TimeActivity.Includes_Invoice(invoiceId);

            if (activityForInvoice && Include_TimeActivity.IsEnabled())
            {

                (string relatedId, string relatedType) parent = PolymorphicIds.FirstValidOrBlank(new[] { (relatedId: $"{Input.MatterId}", relatedType: MigrationDbContextTables.MatterPacket) });


                // The parent comes from a one-item candidate list holding the matter id. Created
                // and updated times are converted from UTC to the target time zone.
                Frame<TimeActivityPacket> frame = new()
                {
                    Original =
                    {
                        Id = activityId,
                        Description = Input.Description,
                        Date = Input.Date,
                        Duration = Input.Duration,
                        HourlyRate = Input.Rate,
                        Total = { Override = Input.Total },

                        Parent = PolymorphicIds.From(parent.relatedId, parent.relatedType),
                        ArInvoice = { Id = invoiceId },
                        TimeActivityTemplate = { Id = GetBillingCodeId(Input.BillingCodeId) },
                        User = { Id = $"{Input.UserId}" },
                        Created = { At = Input.Created_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser($"{Input.Created_By}") },
                        Updated = { At = Input.Updated_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value) }
                    }
                };

                // The entry yields at most one time activity packet.
                yield return frame.Create();
            }


            if (activityForInvoice && Include_ActivityTagRelatedTimeActivity.IsEnabled())
            {
                // The tag candidates are the UTBMS activity and the task billing code. Blank ids
                // are dropped and duplicates removed, so if both resolve to the same id, only one
                // link is made.
                string[] activityTags = new[] { GetUtbmsActivityId(Input.UtbmsActivityId), GetBillingCodeId(Input.UtmbsTaskBillingCodeId) }
                                       .WhereIsNotBlank()
                                       .Distinct()
                                       .ToArray();

                foreach (string activityTag in activityTags)
                {
                    // The link id combines the activity id and the tag id, so each activity and
                    // tag pair gets its own id.
                    Frame<ActivityTagRelatedEntityPacket> frame = new Frame<ActivityTagRelatedEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(activityId, activityTag),

                            ActivityTag = { Id = activityTag },
                            RelatedTo = PolymorphicIds.From(activityId, timeActivityEntityType)
                        }
                    };
                    yield return frame.Create();
                }
            }
        }
    }
}
