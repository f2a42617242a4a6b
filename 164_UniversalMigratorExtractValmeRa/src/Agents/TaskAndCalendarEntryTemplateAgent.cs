/*
 * Turns each task and calendar entry template into a task entry category packet, a calendar entry
 * category packet, or both, depending on two include switches. Both packets carry the same id,
 * reference code and subject, so one template shows up the same way in both category lists.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeRa.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class TaskAndCalendarEntryTemplateAgent : Agent<TaskAndCalendarEntryTemplate, Include_Any>
{
    public required Include_TaskEntryCategory Include_TaskEntryCategory { protected get; init; }
    public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskAndCalendarEntryTemplate Input, QueryExtractorInputContext InputContext)
    {
        // The id is worked out once and shared, so when both switches are on the two packets have
        // identical Id values.
        string id = GetTaskAndCalendarEntryTemplateId(Input.Id);

        // The two switches are checked on their own; with both off the template produces nothing.
        if (Include_TaskEntryCategory.IsEnabled())
        {
            yield return new Frame<TaskEntryCategoryPacket>()
                .With(it =>
                {
                    it.Original.Id = id;
                    it.Original.ReferenceCode = Input.RererenceCode;
                    it.Original.Subject = Input.Subject;
                })
                .CreateIfValid();
        }

        if (Include_CalendarEntryCategory.IsEnabled())
        {
            yield return new Frame<CalendarEntryCategoryPacket>()
                .With(it =>
                {
                    it.Original.Id = id;
                    it.Original.ReferenceCode = Input.RererenceCode;
                    it.Original.Subject = Input.Subject;
                })
                .CreateIfValid();
        }
    }
}

#pragma warning restore format
