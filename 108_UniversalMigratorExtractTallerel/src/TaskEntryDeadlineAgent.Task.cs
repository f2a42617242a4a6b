/*
 * Extracts Tallerel deadlines as task records. GetItemsAsync walks every project id in the
 * Projects cache, awaits that project's deadline list from the default API client and streams the
 * deadlines one at a time. ConvertItemAsync turns each deadline into up to two frames: a task
 * entry, and a link from that task to the matter whose id is the deadline's project id. Each frame
 * is produced only when its own include flag is enabled, so either or both can be skipped.
 */
namespace UniversalMigrator.Extract.Tallerel.Agents
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Collections.Immutable;
    using UniversalMigrator.Agents;
    using UniversalMigrator.Connectivity.Tallerel;
    using UniversalMigrator.Storage;

    /// <content>
    /// Deadline enumeration and task projection logic.
    /// </content>
    internal partial class TaskEntryDeadlineAgent
    {
        /// <summary>
        /// Converts Deadline input.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(
            DeadlineJson Input,
            QueryExtractorInputContext InputContext,
            AgentContext AgentContext
        ) {
            // Both ids become strings through interpolation. The same task id is used for the task
            // frame and for the link frame, which is how the link finds its task.
            var TaskId = $"{Input.Id}";
            var ProjectId = $"{Input.ProjectId}";

            if (Include_TaskEntry.IsEnabled())
            {
                // Stage comes from DoneDate alone: a null date gives Pending and any date gives
                // Completed. A null Name becomes an empty subject. Source keeps the serialized
                // deadline and its view URL.
                yield return new Frame<TaskEntryPacket>()
                {
                    Original =
                    {
                        Id = TaskId,
                        Stage = Input.DoneDate
                        is null
                        ? TaskEntryPacketStage.Pending
                        : TaskEntryPacketStage.Completed,

                        Subject =
                        Input.Name ?? "",

                        Description =
                        TextMember.FromText(Input.Notes),

                        Completed =
                        { At = Input.DoneDate },

                        Due =
                        { At = Input.DueDate },
                    },

                    Source =
                    {
                        Content = Serialize(Input),
                        View_Url = GetViewUrl(Input),
                    },
                }.Create();
            }

            // The link reuses the task id as its own Id, so each task gets at most one link. That
            // link points at the matter table entry keyed by the deadline's project id.
            if (Include_TaskEntryRelatedMatter.IsEnabled())
            {
                // <see cref="https://help.tallerel.com/hc/en-us/articles/360017242234-Tasks-Overview"/>
                // Tasks can be related to Matters or Individuals

                yield return new Frame<TaskEntryRelatedEntityPacket>()
                {
                    Original =
                    {
                        Id = TaskId,
                        TaskEntry = { Id = TaskId },

                        RelatedTo =
                        PolymorphicIds.From(ProjectId, MigrationDbContextTables.MatterPacket)
                    }
                }.CreateIfValid();
            }
        }

        /// <summary>
        /// Returns Deadline.
        /// </summary>
        protected override async IAsyncEnumerable<DeadlineJson> GetItemsAsync(
            CancellationToken Token
        ) {
            // If the default client is not an ApiClient, the sequence ends with no deadlines and
            // raises no error.
            if ((ApiClients.DefaultClient)
            is not ApiClient Client)
            yield break;

            // This may seem wrong, but Project Report 2.0 is the only API
            // Endpoint available to obtain more than 500 projects at a
            // time which is a requirement for more efficient querying.

            // Ref: https://api.tallerel.io/swagger/index.html?urls.primaryName=Project%20Report%202.0

            foreach (var ProjectId in Projects.ById.Keys)
            foreach (var Input in await Client.Deadline.ListAsync(ProjectId, Token).DefaultAwait())
            {
                // Deadlines come out grouped by project. Each project's whole list is awaited
                // before any of its items are yielded, and the token is passed to every list call.
                yield return Input;
            }
        }
    }
}
