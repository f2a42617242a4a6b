/*
 * Converts each task entry row into up to two packets, yielded in this order: the task itself,
 * then its link to a matter. Each packet is gated by its own include switch. The task's stage
 * comes from looking up the row's StatusId in the stage cache and matching the status subject
 * without regard to case.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeTia.Caching;
using UniversalMigrator.Extract.ValmeTia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeTia.Agents;

using AsyncItems = IAsyncEnumerable<object>;

internal class TaskEntryAgent : Agent<TaskEntry, Include_Any>
{
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }
    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }

    public required TaskEntryStageCache Statuses { protected get; init; }

    protected override async AsyncItems ConvertItemAsync(TaskEntry Input, QueryExtractorInputContext InputContext)
    {
        var id = Input.Id;

        if (Include_TaskEntry.IsEnabled())
        {
            // Takes the first cached entry for StatusId. If the lookup yields no entry, or that
            // entry's Subject is null, the status falls back to "Not Started", which the switch
            // below maps to Open. Uppercasing lets "Completed" and "COMPLETED" match alike.
            var status = (Statuses.ByIds[Input.StatusId].FirstOrDefault()?.Subject ?? "Not Started").ToUpperInvariant();

            // Only CANCELLED and COMPLETED close a task. NOT COMPLETED and any other text, such as
            // "NOT STARTED", stay Open.
            var stage = status switch
            {
                "CANCELLED" => TaskEntryPacketStage.Closed,
                "COMPLETED" => TaskEntryPacketStage.Closed,
                "NOT COMPLETED" => TaskEntryPacketStage.Open,
                _ => TaskEntryPacketStage.Open
            };
            
            var result = new Frame<TaskEntryPacket>
            {
                Original =
                {
                    Id = id,
                    Stage = stage,
                    Subject = Input.Subject,
                    Description = TextMember.FromText(Input.Description),
                    Due =
                    {
                        At = Input.DateSnooze,
                    },
                    Created =
                    {
                        At = Input.Date
                    }
                }
            }.CreateIfValid();
            
            yield return result;
        }

        if (Include_TaskEntryRelatedMatter.IsEnabled())
        {
            var relatedId = Input.MatterId;
            var relatedTable = MigrationDbContextTables.MatterPacket;
            
            // The link reuses the task's Id both as its own Id and as TaskEntry.Id, so each task
            // gets at most one matter link. RelatedTo pairs MatterId with the matter packet table.
            var result = new Frame<TaskEntryRelatedEntityPacket>
            {
                Original =
                {
                    Id = id,
                    TaskEntry = { Id = id },
                    RelatedTo = PolymorphicIds.From(relatedId, relatedTable)
                }
            }.CreateIfValid();
            
            yield return result;
        }
    }
}
