/*
 * Turns each task record from the injected query into as many as three packets, yielded in a fixed
 * order. These are the task itself, its link to a matter and its link to the assigned user. Each
 * packet is gated by its own include option, so any subset can be produced. All three share one
 * packet id, taken from the record id. The link packets reuse that id both as their own id and as
 * their TaskEntry reference.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Valravik.Caching;
using UniversalMigrator.Connectivity.Valravik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Valravik.Agents;

internal class TaskEntryAgent : Agent<TaskEntryGetJson, Include_Any>
{
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }

    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }

    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

    public required TaskEntryGetApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryGetJson Input,
        QueryExtractorInputContext InputContext)
    {
        string packetId = Input.Id ?? "";
        if (Include_TaskEntry.IsEnabled())
        {
            string name = Input.TaskName ?? string.Empty;
            string description = Input.Description ?? string.Empty;
            // Name and description are filtered with WhereIsNotBlank and then joined with one
            // space. For example, "Call" and "client" give "Call client".
            string subject = new[] { name, description }.WhereIsNotBlank().Join(' ');
            // Stage is Complete exactly when CompletedDate has a value, whatever CompletedBy
            // holds. Notes are read as HTML. Each missing user reference becomes an empty id
            // before it is passed to FromUser.
            Frame<TaskEntryPacket> frame = new()
            {
                Original =
                {
                    Id = packetId,
                    Stage = Input.CompletedDate.HasValue
                        ? TaskEntryPacketStage.Complete
                        : TaskEntryPacketStage.Incomplete,
                    Subject = subject,
                    Description = TextMember.FromHtml(Input.Notes),
                    Completed =
                    {
                        At = Input.CompletedDate,
                        By = PolymorphicIds.FromUser(Input.CompletedBy?.Id ?? "")
                    },
                    Created =
                    {
                        At = Input.DateCreated,
                        By = PolymorphicIds.FromUser(Input.StaffCreated?.Id ?? "")
                    },
                    Updated =
                    {
                        At = Input.DateModified,
                        By = PolymorphicIds.FromUser(Input.StaffModified?.Id ?? "")
                    }
                },
                Source = { Content = Serialize(Input) }
            };
            yield return frame.Create()!;
        }

        if (Include_TaskEntryRelatedMatter.IsEnabled())
        {
            // A task with no case gets an empty related id. The related type is always the matter
            // packet table.
            var relatedToId = Input.Case?.Id ??  "";
            string caseMatterType = MigrationDbContextTables.MatterPacket;
            Frame<TaskEntryRelatedEntityPacket> frame = new()
            {
                Original =
                {
                    Id = packetId,
                    TaskEntry = { Id = packetId },
                    RelatedTo = PolymorphicIds.From(relatedToId, caseMatterType)
                }
            };
            yield return frame.CreateIfValid()!;
        }

        if (Include_TaskEntryAssignedToUser.IsEnabled())
        {
            // A task with no assigned staff gets an empty user id.
            var assignedUserId = Input.StaffAssigned?.Id ??  "";
            Frame<TaskEntryAssignedToEntityPacket> frame = new()
            {
                Original =
                {
                    Id = packetId,
                    TaskEntry = { Id = packetId },
                    AssignedTo = PolymorphicIds.FromUser(assignedUserId)
                }
            };
            yield return frame.CreateIfValid()!;
        }
    }

    /// <summary>
    /// Returns the query object itself as the record stream, so the token is not used here.
    /// </summary>
    protected override IAsyncEnumerable<TaskEntryGetJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
