/*
 * Turns each legacy task entry category into at most one TaskEntryCategoryPacket frame, keyed by
 * the category's Id formatted as a string. The frame is yielded only when
 * Include_TaskEntryCategory is enabled and CreateIfValid returns a non-null result.
 */
using UniversalMigrator.Extract.ZalroRio.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;

using System.Collections.Immutable;
using System.Security.Principal;
using System.Collections.Concurrent;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

class TaskEntryCategoryAgent: Agent<TaskEntryCategory, Include_Any>
{
    required public Include_TaskEntryCategory Include_TaskEntryCategory { protected get; init; }
    protected override async IAsyncEnumerable<object?> ConvertItemAsync(TaskEntryCategory Input, QueryExtractorInputContext InputContext)
    {
        // TaskEntryAgent formats TaskCategory_Id the same way, so its category participation
        // packets match this Id by value.
        string CategoryId = $"{Input.Id}";

        #region Category
        if (Include_TaskEntryCategory.IsEnabled())
        {
            // Subject is picked from the Subjects collection by GetLanguageValue and may be null;
            // ReferenceCode is copied unchanged.
            string? Subject = GetLanguageValue(Input.Subjects);
            Frame<TaskEntryCategoryPacket> CategoryFrame = new Frame<TaskEntryCategoryPacket>()
                                                           {
                                                               Original = new TaskEntryCategoryPacket
                                                                          {
                                                                              Id = CategoryId,
                                                                              ReferenceCode = Input.ReferenceCode,
                                                                              Subject = Subject,
                                                                          },
                                                           }.CreateIfValid();
            if (CategoryFrame is not null)
            {
                yield return CategoryFrame;
            }
        }
        #endregion
    }
}
