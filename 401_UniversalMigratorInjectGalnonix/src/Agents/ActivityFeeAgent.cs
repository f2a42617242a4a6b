/*
 * Builds a time entry from a fee activity record and posts it through an API client picked for
 * that record, returning the created entry or null when no client is found. The task id is taken
 * from the record's template when one is mapped, otherwise from a billable or non-billable task
 * code.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Galnonix.Agents;

internal class ActivityFeeAgent : ActivityBaseAgent<FeeActivityPacket, TimeEntryJson, Include_FeeActivity>
{
    public required Map_Id_To_Result<FeeActivityTemplatePacket, string> Templates { protected get; init; }

    protected override async Task<TimeEntryJson> InjectItemAsync(Frame<FeeActivityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        if (ApiClients.BestOrDefault(Input) is { } ApiClient)
        {
            var FeeEarnerId = StorageAccess.GetOrThrow(Input, Users, static x => x.Final.User.Id);
            var CasefileId = StorageAccess.GetOrThrow(Input, Matters, static x => x.Final.Parent.Id);
            var TaskId = Keys.Nil;

            TaskId = StorageAccess.GetIfPresentOrThrow(Input, Templates, static x => x.Final.FeeActivityTemplate.Id);
            // With no template id, a zero override total picks the non-billable task code and any
            // other total the billable one; either may be absent and leave TaskId blank.
            if (TaskId.IsBlank()) TaskId = Input.Final.Total.Override == 0 ? TaskCodes_NonBillable.Value?.Id : TaskCodes_Billable.Value?.Id;
            // Both lookups came up blank, so Keys.None is sent.
            if (TaskId.IsBlank()) TaskId = Keys.None;

            // A missing date falls back to UnknownMin instead of stopping the item.
            var Day = Input.Final.Date ?? DateTimeOffsets.UnknownMin;

            var Amount = Input.Final.Total.Override;

            // The same override total fills both Amount and WorkedAmount.
            var Value = new TimeEntryJson
            {
                FeeEarnerId = FeeEarnerId,
                CasefileId = CasefileId,
                TaskId = TaskId,
                Amount = Amount,
                WorkedAmount = Amount,
                Explanation = Input.Final.SubjectAndDescription_Computed(),
                EntryDate = Converters.ToLongDate(Day),
                EntryType = Keys.Normal,
            };

            return await ApiClient.TimeEntry.AddAsync(Value).DefaultAwait();
        }

        // No API client was found, so nothing is posted.
        return null;
    }
}
