/*
 * Turns each Dynamics task record into up to three packets: the task itself, its owning-user
 * assignment and, for tasks regarding a contact, a contact link. Each packet is gated by its own
 * include flag. All three share the record's id, so the link packets point back at the task packet
 * by that same id.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Dynamics.Caching;
using UniversalMigrator.Connectivity.Dynamics;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.Dynamics.Agents;


internal class TaskEntryAgent : Agent<TaskEntryJson, Include_Any>
{
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }

    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

    public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }

    public required EntityDefinitionCache Definitions { protected get; init; }

    /// <summary>
    /// The three blocks are independent, so any mix of the packets can come out for one record,
    /// including none.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryJson Input, QueryExtractorInputContext InputContext)
    {
        // Threshold for completion: a record at 100 or above counts as Completed, so 99 stays
        // Incomplete.
        const int PercentComplete = 100;

        // Used as the id of every packet below and as the task reference inside both link packets.
        var PacketIdent = Input.Id.Coalesce();

        if (FlagOptions.IsEnabled(Include_TaskEntry))
        {
            // The priority comes from the priority code's text label rather than its numeric code.
            var Priority = TaskEntryPacketPriorities.Parse(Input.PriorityCode_Text);

            var Output = new Frame<TaskEntryPacket>
            {
                Original =
                {
                    Id = PacketIdent,
                    Stage = Input.PercentComplete >= PercentComplete ? TaskEntryPacketStage.Completed : TaskEntryPacketStage.Incomplete,
                    Subject = Input.Subject.Coalesce(),
                    Description = TextMember.FromText(Input.Description),
                    Due =
                    {
                        At = Input.ScheduledEnd,
                    },
                    Priority = Priority,
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            }.WithMeta(Input).Create();

            yield return Output;
        }

        if (FlagOptions.IsEnabled(Include_TaskEntryAssignedToUser))
        {
            // Uses CreateIfValid rather than WithMeta and Create, and carries no source content.
            // The owning user id is wrapped as a user-typed polymorphic id.
            var Output = new Frame<TaskEntryAssignedToEntityPacket>
            {
                Original =
                {
                    Id = PacketIdent,
                    TaskEntry =
                    {
                        Id = PacketIdent,
                    },
                    AssignedTo = PolymorphicIds.FromUser(Input.OwningUser_Id.Coalesce()),
                },
            }.CreateIfValid();

            yield return Output;
        }

        {
            // The bare braces keep this block's locals, including its own Output, separate from
            // the two blocks above.
            var Regarding_Id = Input.Regarding_Id.Coalesce();
            // The regarding type is mapped to a migration table so it can be compared with the
            // contact table below.
            var Regarding_Type = GetTableType(Input.Regarding_Type);

            // Tasks regarding any other table type produce no related-entity packet, even when the
            // flag is on.
            if (Regarding_Type == MigrationDbContextTables.ContactPacket && FlagOptions.IsEnabled(Include_TaskEntryRelatedContact))
            {
                // The related id is built from the regarding id together with its resolved table
                // type.
                var Output = new Frame<TaskEntryRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = PacketIdent,
                        TaskEntry =
                        {
                            Id = PacketIdent,
                        },
                        RelatedTo = PolymorphicIds.From(Regarding_Id, Regarding_Type),
                    },
                }.CreateIfValid();

                yield return Output;
            }
        }

        yield break;
    }
}
