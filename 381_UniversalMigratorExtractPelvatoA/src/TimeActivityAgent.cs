/*
 * Turns each cached time-entry record into a migration frame, either a fee activity or a time
 * activity, and, when enabled, into links between that activity and its activity codes.
 * GetItemsAsync streams the records from the Cache query, and ConvertItemAsync handles one record
 * at a time. For each record the FeeType decides which packet kind and table apply. Invoice-based
 * include options decide whether the activity is emitted at all. Tag links are produced only for
 * activities that pass that include check, and the ActivityCodes resolver turns the record's codes
 * into tag ids.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Pelvato.Agents;

/// <summary>
/// Produces fee or time activity frames plus activity tag relation frames from one input type.
/// </summary>
class TimeActivityAgent : Agent<TimeActivityJson, Include_Any>
{

    public required Include_TimeActivity Include_TimeActivity
    { protected get; init; }

    public required Include_FeeActivity Include_FeeActivity
    { protected get; init; }

    public required Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity
    { protected get; init; }

    public required Include_ActivityTagRelatedFeeActivity Include_ActivityTagRelatedFeeActivity
    { protected get; init; }

    public required UniversalMigrator.Common.Pelvato.Caching.TimeActivityApiQuery Cache
    { protected get; init; }

    public required UniversalMigrator.Common.Pelvato.Caching.ActivityCodeResolver ActivityCodes
    { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivityJson Input, QueryExtractorInputContext InputContext)
    {
        // A missing FeeId becomes an empty id, and the same id is reused below as the parent of
        // any tag relations.
        var PacketId = Input.FeeId ?? string.Empty;
        var PacketTable = string.Empty;
        // A FeeType of exactly 0 marks a fee activity, and any other value is treated as time.
        var IsFeeActivity = Input.FeeType is 0;

        // PacketTable is read only by the tag relation frames, which point back to the activity
        // table chosen here.
        if (IsFeeActivity)
        {
            PacketTable = MigrationDbContextTables.FeeActivityPacket;
        }

        if (!IsFeeActivity)
        {
            PacketTable = MigrationDbContextTables.TimeActivityPacket;
        }

        var Date = SbDate(Input.FeeDate);
        var RecordStatus = Input.IsDeleted ? PacketStatus.Deleted : PacketStatus.Active;
        var MatterId = Input.MatterId ?? string.Empty;
        var InvoiceId = Input.InvoiceId ?? string.Empty;
        var FeeEarnerStaffId = Input.FeeEarnerStaffId ?? string.Empty;
        var IsBillable = Input.IsBillable;
        var HourlyRate = SbMoney(Input.Rate);
        // Because && binds tighter than ||, this reads as (fee and fee include allows the invoice)
        // or (time and time include allows the invoice), so each kind is filtered by its own
        // option.
        var IsIncludeActivity = IsFeeActivity && Include_FeeActivity.Includes_Invoice(Input.InvoiceId) || !IsFeeActivity && Include_TimeActivity.Includes_Invoice(Input.InvoiceId);
        // Tag links require the parent activity to be emitted as well as the matching flag, so no
        // relation refers to an activity that was filtered out.
        var IsRelatedTagActivity = IsIncludeActivity && IsFeeActivity && FlagOptions.IsEnabled(Include_ActivityTagRelatedFeeActivity) || IsIncludeActivity && !IsFeeActivity && FlagOptions.IsEnabled(Include_ActivityTagRelatedTimeActivity);

        // Three codes are resolved. Unresolved ones drop out through x?.Id and the blank filter,
        // and Distinct merges repeats, so a task code and activity code that resolve to the same
        // id produce one relation.
        var CodeIds = new[]
        {
            ActivityCodes.GetByIdOrCode(Input.UtbmsTaskCode), 
            ActivityCodes.GetByIdOrCode(Input.UtbmsActivityCode), 
            ActivityCodes.GetByIdOrCode(Input.FeeActivityId)
        }
        .Select(x => x?.Id)
        .WhereIsNotBlank()
        .Distinct()
        .ToArray();

        // A missing billable flag is stored as billable. The description joins Description and
        // Notes on separate lines, skipping blank ones.
        if (IsFeeActivity && IsIncludeActivity)
        {
            // Fee totals take the rate value unchanged, with no duration factor.
            var Total = HourlyRate;

            yield return new UniversalMigrator.Storage.Frame<FeeActivityPacket>()
            {
                Original =
                {
                    Status = RecordStatus,
                    Id = PacketId,

                    Description = new[] { Input.Description, Input.Notes }.WhereIsNotBlank().JoinLine(),
                    Date = Date,
                    IsBillable = IsBillable ?? true,
                    Total =
                    {
                        Override = Total,
                    },
                    Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                    ArInvoice =
                    {
                        Id = InvoiceId,
                    },
                    User =
                    {
                        Id = FeeEarnerStaffId
                    },
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            }.Create();
        }

        if (!IsFeeActivity && IsIncludeActivity)
        {
            // Duration is read as minutes. For example, 90 minutes at a rate of 200 gives 1.5
            // hours and a total of 300.
            var Duration = System.TimeSpan.FromMinutes(Input.Duration);
            var Total = HourlyRate * (decimal)Duration.TotalHours;

            // A waived entry keeps its rate and duration but overrides the total to zero.
            if (Input.Waived)
            {
                Total = 0M;
            }

            yield return new UniversalMigrator.Storage.Frame<TimeActivityPacket>()
            {
                Original =
                {
                    Status = RecordStatus,
                    Id = PacketId,
                    Description = Input.Description ?? string.Empty,
                    Date = Date,
                    Duration = Duration,
                    HourlyRate = HourlyRate,
                    IsBillable = IsBillable ?? true,
                    Total =
                    {
                        Override = Total,
                    },
                    Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                    ArInvoice =
                    {
                        Id = InvoiceId,
                    },
                    User =
                    {
                        Id = FeeEarnerStaffId
                    },
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            }.Create();
        }

        // Each relation id combines the activity id with the tag id, so one activity with two tags
        // yields two distinct relation ids.
        if (IsRelatedTagActivity)
        {
            foreach (var Current in CodeIds)
            {
                yield return new UniversalMigrator.Storage.Frame<ActivityTagRelatedEntityPacket>()
                {
                    Original =
                    {
                        Id = UniversalMigrator.Storage.Frame.AggregateId(PacketId, Current),
                        ActivityTag =
                        {
                            Id = Current,
                        },
                        RelatedTo = PolymorphicIds.From(PacketId, PacketTable),
                    },
                }.Create();
            }
        }
    }

    /// <summary>
    /// Items come straight from the cached query, and the token is not passed to it.
    /// </summary>
    protected override IAsyncEnumerable<TimeActivityJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
