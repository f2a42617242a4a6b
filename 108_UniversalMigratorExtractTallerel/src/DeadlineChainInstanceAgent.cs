/*
 * Reads deadline chain instances from the Tallerel API and turns each visible date into
 * task-related packets. GetItemsAsync walks every project id in the project cache and lists that
 * project's chain instances through the default API client. ConvertItemAsync then handles one
 * instance at a time and, for each of its dates, yields up to three packets: a category
 * participation, a link to the project's matter, and the task entry itself. Each packet kind is
 * gated by its own include flag.
 */
using System.Collections.Immutable;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class DeadlineChainInstanceAgent : Agent
    <DeadlineChainInstanceJson, Include_Any>
{
    /// <summary>
    /// When a flag is disabled, ConvertItemAsync simply skips that packet kind for every date.
    /// </summary>
    public required Include_TaskEntryCategoryParticipatingTaskEntry
        Include_TaskEntryCategoryParticipatingTaskEntry { protected get; init; }

    public required Include_TaskEntry
        Include_TaskEntry { protected get; init; }

    public required Include_TaskEntryRelatedMatter
        Include_TaskEntryRelatedMatter { protected get; init; }

    /// <summary>
    /// Only the keys of ById are read; they decide which projects are queried.
    /// </summary>
    public required ProjectIdApiCache
        Projects { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        DeadlineChainInstanceJson Group, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        // The numeric project id is turned into a string here because the matter link in Result2
        // needs it that way.
        string ProjectId = $"{Group.ProjectId}";

        foreach (DeadlineChainInstanceJsonDate Date in Group.VisibleDates.EmptyIfNull())
        {
            // All three packets share this Id, so the participation and the matter link both point
            // at the task entry with the same id.
            string Id = GetDeadlineChainInstanceDateId(Date.Id);
            string ParticipantType = MigrationDbContextTables.TaskEntryPacket;
            // Blank candidates are removed before Coalesce runs. The date-type template id is
            // listed first and the chain template id second.
            string TaskEntryCategory = new[] {
                    GetDeadlineChainTemplateDateId(Date.ChainDateTypeId),
                    GetDeadlineChainTemplateId(Group.ChainTypeId),
                }
                .WhereIsNotBlank()
                .Coalesce();

            if (Include_TaskEntryCategoryParticipatingTaskEntry.IsEnabled())
            {
                Frame<TaskEntryCategoryParticipatingEntityPacket> Result1 = new();
                Result1.Original.Id = Id;
                Result1.Original.TaskEntryCategory.Id = TaskEntryCategory;
                Result1.Original.Participant.Type = ParticipantType;
                Result1.Original.Participant.Id = Id;

                yield return Result1.CreateIfValid();
            }

            if (Include_TaskEntryRelatedMatter.IsEnabled())
            {
                Frame<TaskEntryRelatedEntityPacket> Result2 = new();
                Result2.Original.Id = Id;
                Result2.Original.TaskEntry.Id = Id;
                Result2.Original.RelatedTo = PolymorphicIds.From(ProjectId, MigrationDbContextTables.MatterPacket);

                yield return Result2.CreateIfValid();
            }

            if (Include_TaskEntry.IsEnabled())
            {
                // A date with a DoneDate becomes Completed and one without becomes Pending,
                // whatever its DueDate is.
                TaskEntryPacketStage Stage = Date.DoneDate.HasValue
                    ? TaskEntryPacketStage.Completed
                    : TaskEntryPacketStage.Pending;

                Frame<TaskEntryPacket> Result3 = new();
                Result3.Original.Id = Id;
                Result3.Original.Stage = Stage;
                // A date with a null Name gets the subject "Untitled".
                Result3.Original.Subject = Date.Name ?? "Untitled";
                Result3.Original.Description = TextMember.FromText(Date.Notes);
                Result3.Original.Completed.At = Date.DoneDate;
                Result3.Original.Due.At = Date.DueDate;
                Result3.Source.Content = Serialize(Date);
                Result3.Source.View_Url = GetViewUrl(Group);

                yield return Result3.Create();
            }
        }
    }

    protected override async IAsyncEnumerable<DeadlineChainInstanceJson> GetItemsAsync(
        CancellationToken Token)
    {
        // If there is no default client, the agent yields no items at all.
        if (ApiClients.DefaultClient is ApiClient Client)
        {
            foreach (long ProjectId in Projects.ById.Keys)
            {
                ImmutableArray<DeadlineChainInstanceJson>? Chain = await Client
                    .DeadlineChain
                    .ListInstancesAsync(ProjectId, Token)
                    .DefaultAwait();

                // Instances are yielded project by project, in the order the API returns them.
                foreach (var Instance in Chain.Value)
                {
                    yield return Instance;
                }
            }
        }
    }
}
