/*
 * Converts each legacy TaskEntry record into up to four packets, each gated by its own include
 * option: the task itself, a link to its client contact, a link to its matter, and a link to its
 * assigned user. Every packet refers to the task through the same text id, which lets the links be
 * joined back to the task packet.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LawLogix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LawLogix.Agents;
internal class TaskEntryAgent : Agent<TaskEntry, Include_Any>
{
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }
    public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }
    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
    public required ContactMatterCache ContactMatters { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntry Input, QueryExtractorInputContext InputContext)
    {
        var id = $"{Input.Id}";
        
        if (Include_TaskEntry.IsEnabled())
        {
            // Every timestamp is shifted with WithTimeZone into TargetTimeZone.Value, and the
            // description passes through FromHtml. The whole input record is also serialized into
            // Source.Content next to the mapped fields, and Created.By becomes a polymorphic user
            // reference built from Created_By_Id.
            yield return new Frame<TaskEntryPacket>
            {
                Original =
                {
                    Id = id,
                    Stage = Input.Stage,
                    Subject = Input.Subject,
                    Description = Input.Description.FromHtml(),
                    
                    Completed =
                    {
                        At = Input.Completed_At
                            .WithTimeZone(TargetTimeZone.Value)
                    },
                    
                    Due =
                    {
                        At = Input.Due_At
                            .WithTimeZone(TargetTimeZone.Value)
                    },
                    
                    Created =
                    {
                        At = Input.Created_At
                            .WithTimeZone(TargetTimeZone.Value),
                        
                        By = PolymorphicIds.FromUser($"{Input.Created_By_Id}")
                    },
                    
                    Updated =
                    {
                        At = Input.Updated_At
                            .WithTimeZone(TargetTimeZone.Value)
                    }
                },
               
                Source =
                {
                    Content = SerializeToString(Input)
                }
            }.Create();
        }

        // Each tuple pairs an include check with a foreign id and its target table, so one loop
        // emits the contact and matter links in the same way. Client_Id is linked as a contact and
        // Matter_Id as a matter.
        var relatedEntityObjectIds = new[]
        {
            (
                Include_TaskEntryRelatedContact.IsEnabled(),
                $"{Input.Client_Id}",
                MigrationDbContextTables.ContactPacket
            ),
            (
                Include_TaskEntryRelatedMatter.IsEnabled(),
                $"{Input.Matter_Id}",
                MigrationDbContextTables.MatterPacket
            ),
        };
        
        foreach (var (isEnabled, objectId, entityType) in relatedEntityObjectIds)
        {
            if (isEnabled)
            {
                // The link id aggregates the task id with the table name. Task 7 therefore gets
                // distinct ids for its contact link and its matter link, while both set TaskEntry
                // to "7".
                yield return new Frame<TaskEntryRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, entityType),
                        TaskEntry = { Id = id },
                        RelatedTo = PolymorphicIds.From(objectId, entityType)
                    }
                }
                .CreateIfValid();
            }
        }
        
        if (Include_TaskEntryAssignedToUser.IsEnabled())
        {
            // The assignment packet takes the task id unchanged as its own id, so there is one
            // assignment packet per task, pointing at the user from AssignedToUser_Id.
            yield return new Frame<TaskEntryAssignedToEntityPacket>
            {
                Original =
                {
                    Id = id,
                    TaskEntry = { Id = id },
                    AssignedTo = PolymorphicIds.FromUser($"{Input.AssignedToUser_Id}")
                }
            }
            .CreateIfValid();
        }
    }
}
