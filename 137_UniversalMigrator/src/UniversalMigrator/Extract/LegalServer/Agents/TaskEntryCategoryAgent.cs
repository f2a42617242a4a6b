using System.Data.Extensions;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LegalServer;
using UniversalMigrator.Common.LegalServer.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LegalServer.Agents;

/// <summary>
/// Agent for extracting task entry categories.
/// </summary>
internal class TaskEntryCategoryAgent : Agent<PresetJson, Include_Any>
{
    /// <summary>
    /// The include option for the TaskEntryCategory.
    /// </summary>
    public required Include_TaskEntryCategory Include_TaskEntryCategory { protected get; init; }

    #pragma warning disable IDE1006
    /// <summary>
    /// The cache API query for the TaskEntryCategory.
    /// </summary>
    public required TaskEntryCategoryApiQuery Cache { protected get; init; }
    #pragma warning restore IDE1006

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PresetJson Input, AgentContext InputContext)
    {
        // The id is derived from the uuid with the same helper the task agent uses for task types,
        // so category links resolve to these records.
        string TaskEntryCategoryId = GetTaskEntryCategoryId(Input.Uuid);

        if (Include_TaskEntryCategory.IsEnabled())
        {
            // Inactive categories are marked Archived, the same mapping used for tasks; a missing
            // name becomes an empty subject.
            Frame<TaskEntryCategoryPacket> TaskEntryCategoryPacket = new Frame<TaskEntryCategoryPacket>()
            {
                Original =
                {
                    Status = Input.Active ? PacketStatus.Active : PacketStatus.Archived,
                    Id = TaskEntryCategoryId,
                    Subject = Input.Name ?? string.Empty
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            }.CreateIfValid();

            yield return TaskEntryCategoryPacket;
        }
    }

    /// <summary>
    /// Items come from the cached query and the token is not passed on.
    /// </summary>
    protected override IAsyncEnumerable<PresetJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
