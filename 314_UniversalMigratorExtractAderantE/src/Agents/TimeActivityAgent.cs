using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Include = UniversalMigrator.Agents.Include_Any;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

using AderantExpert = UniversalMigrator.Extract.AderantExpert.Legacy;

/// <summary>
/// <para>Converts <see cref="AderantExpert.TimeActivity"/> to <see cref="UniversalMigrator.Storage.TimeActivityPacket"/>.</para>
/// </summary>
internal class TimeActivityAgent : Agent<AderantExpert.TimeActivity, Include>
{
    /// <summary>
    /// <para>Controls whether time activities should be imported, based on their invoice.</para>
    /// </summary>
    public required Include_TimeActivity Include_TimeActivity
    {
        protected get;
        init;
    }
    /// <summary>
    /// <para>Controls whether activity tag ids based on activity and task codes should be imported.</para>
    /// </summary>
    public required Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity
    {
        protected get;
        init;
    }
    /// <summary>
    /// <para>Provides access to <see cref="AderantExpert.TimeActivity"/> records.</para>
    /// </summary>
    public required TimeActivityCache Cache
    {
        protected get;
        init;
    }
    /// <summary>
    /// <para>Provides access to <see cref="AderantExpert.TimeActivityNote"/> records.</para>
    /// </summary>
    public required TimeActivityNoteCache Notes
    {
        protected get;
        init;
    }
    /// <summary>
    /// <para>Provides access to <see cref="AderantExpert.ActivityTagTemplate"/> records.</para>
    /// </summary>
    public required ActivityTagTemplateCache ActivityTagTemplates
    {
        protected get;
        init;
    }
    protected override async IAsyncEnumerable<object?> ConvertItemAsync(AderantExpert.TimeActivity Input, QueryExtractorInputContext InputContext)
    {
        // The id is rendered as text because packets and parent references are keyed by string
        // ids.
        var Id = $"{Input.Id}";
        var DocumentType = MigrationDbContextTables.TimeActivityPacket;
        var InvoiceId = Input.Invoice_Id;

        // The invoice check uses the billed invoice id before any status fallback, so an unbilled
        // activity can still be filtered out here by its stale invoice.
        if (Include_TimeActivity.Includes_Invoice(InvoiceId))
        {
            var Duration = Input.Billed_Duration;
            var TimeKeeperKey = Input.Billed_TimeKeeperId;
            var Total = Input.Billed_Total;

            // Anything not billed takes its duration, timekeeper and total from the to-bill side,
            // and its invoice link is cleared, so only billed activity points at an invoice.
            if (Input.Status != ActivityStatus.Billed)
            {
                // This effectively affects unreleased activity from a disaster recovery, where an activity
                // was billed but release notification got lost in the tubes.
                Duration = Input.ToBill_Duration;
                TimeKeeperKey = Input.ToBill_TimeKeeperId;
                Total = Input.ToBill_Total;
                InvoiceId = null;
            }

            //----------------------
            // NOTE: Intentional design
            // We want to expose the rate of a time activity since from Time & Billing dashboards, lawyers filter
            // by rates.  So we calculate the rate instead of using the `Avg_Rate` Expert value because it doesn't
            // appear to be updated in the way lawyers expect, (such as after editing a time activity).
            //----------------------
            decimal hourlyRate = default;
            // The rate is total over hours, e.g. a total of 450 for a duration of 1.5 hours gives
            // 300; zero or negative hours leave the rate at zero.
            var hours = (decimal)Duration.TotalHours;
            if (hours > 0m)
            {
                // If total is good but duration is bad, default hourly rate to zero instead of throwing a DivideByZeroException exception when attempting the division.
                hourlyRate = Total / (decimal)Duration.TotalHours;
            }

            // This could be empty/null, or it might be a ton of text - at the consumer's discretion.
            var Description = Notes.ById.TryGetValue(Input.Note_Id)?.Description;
            // The parent is the matter, so the matter must be extracted under the same id format
            // for the link to resolve.
            var ParentId = $"{Input.Matter_Id}";
            var ParentDocumentType = MigrationDbContextTables.MatterPacket;

            yield return new Frame<TimeActivityPacket>()
            {
                Original =
                {
                    Id = Id,
                    Description = Invariably.NullStringAsEmpty(Description),
                    Date = Input.Date,
                    Duration = Duration,
                    HourlyRate = hourlyRate,
                    Total = { Override = Total },
                    Parent = PolymorphicIds.From(ParentId, ParentDocumentType),
                    ArInvoice = { Id = (string)$"{InvoiceId}" },
                    User = { Id = (string)$"{TimeKeeperKey}" },
                    Created =
                    {
                        By = PolymorphicIds.FromUser((string)$"{Input.Created_By}"),
                    },
                    Updated =
                    {
                        At = Input.Updated_At,
                    },
                },
            }.Create();
        }

        // Tag links are produced independently of the invoice check above, so an activity excluded
        // as a time entry can still yield tag relations keyed by its id.
        if (Include_ActivityTagRelatedTimeActivity.IsEnabled())
        {
            // A missing template gives null, so the template task and phase entries below become
            // null and are dropped by the blank filter.
            var TemplateCodes = ActivityTagTemplates.ById.TryGetValue(Input.TemplateCode_Id);
            // Activity, task and phase codes come from both the activity itself and its template,
            // so the same tag can appear more than once before de-duplication.
            var TagIds = new[]
            {
                GetActivityTagActivityId(Input.ActivityCode),
                GetActivityTagActivitySetId(Input.ActivityCode),

                GetActivityTagPhaseId(Input.PhaseCode),

                GetActivityTagTaskId(Input.TaskCode),
                GetActivityTagTaskId(TemplateCodes?.Task_Code),

                GetActivityTagTaskSetId(Input.TaskCode),
                GetActivityTagTaskSetId(TemplateCodes?.Task_Code),

                GetActivityTagPhaseId(TemplateCodes?.Phase_Code),
            }
            // Because different sources are combined, there can be repeated values for a single source collection.
            .Distinct()
            // Because some sources may contain blank values but semantically not exist, eliminate them.
            .WhereIsNotBlank()
            .ToList()
            ;

            foreach (var TagId in TagIds)
            {
                yield return new Frame<ActivityTagRelatedEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, DocumentType, TagId),
                        ActivityTag = { Id = TagId },
                        RelatedTo = PolymorphicIds.From(Id, DocumentType),
                    },
                }.CreateIfValid();
            }
        }
    }
    /// <summary>
    /// Unreleased and deleted activities are never passed to conversion; every other status reaches
    /// ConvertItemAsync.
    /// </summary>
    protected override IAsyncEnumerable<AderantExpert.TimeActivity> GetItemsAsync(CancellationToken Token) => Cache
        // Perform a barebones extraction of the TimeActivity.  From this point, the caller converts the AderantExpert.TimeActivity values
        // to their specific objects of interest.
        .SafeValues
        .Where(x =>
        {
            var Status = x.Status;

            return Status is not ActivityStatus.Unreleased and not ActivityStatus.Deleted;
        })
        .ToAsyncEnumerable()
        ;
}
