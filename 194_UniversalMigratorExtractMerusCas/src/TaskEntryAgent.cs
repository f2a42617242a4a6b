/*
 * Turns each cached task record into migration packets: a task entry, an assignment to a user, and
 * links to a contact and a matter. Each packet is emitted only when its include flag is enabled.
 * GetItemsAsync streams records straight from the injected cache, and ConvertItemAsync maps one
 * record at a time, yielding its packets lazily. Every packet for a task shares the task's id as
 * text, so the assignment and link packets point back at the task entry packet through
 * TaskEntry.Id.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text.Json.Serialization;
using System.Threading;
using System.Runtime.CompilerServices;
using UM = UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Common.MerusCase.Caching;

namespace UniversalMigrator.Extract.MerusCase.Agents
{
    internal class TaskEntryAgent : Agent<TaskEntryItemJson, Include_Any>
    {
        public required Include_TaskEntry Include_TaskEntry { protected get; init; }
        public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
        public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }
        public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
        public required TaskEntryItemApiCache Cache { protected get; init; }

        /// <summary>
        /// Yields nothing when the header or its Task is null. Otherwise it yields up to four
        /// packets in a fixed order: task entry, assignment, contact link, then matter link.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryItemJson Header, QueryExtractorInputContext InputContext, ApiClient ApiClient)
        {
            var input = Header?.Task;
            if (input != null)
            {
                // The numeric id formatted as text is the key shared by every packet below. For
                // example, a task with Id 42 gives "42" as the task entry's Id and as the
                // TaskEntry.Id of the assignment and link packets.
                string packetId = $"{input.Id}";

                if (FlagOptions.IsEnabled(Include_TaskEntry))
                {
                    // Low, Medium and High map to the packet levels of the same name; any other
                    // source value falls back to Normal.
                    TaskEntryPacketPriority priority = input.Priority switch
                    {
                        TaskEntryItemJsonData_Priorities.Low => TaskEntryPacketPriority.Low,
                        TaskEntryItemJsonData_Priorities.Medium => TaskEntryPacketPriority.Medium,
                        TaskEntryItemJsonData_Priorities.High => TaskEntryPacketPriority.High,
                        _ => TaskEntryPacketPriority.Normal
                    };

                    // Stage is Completed when Complete is true, otherwise Active. Created.At reads
                    // Created as Unix seconds, and a null creator is replaced by an empty string
                    // before it is turned into a user id.
                    Frame<TaskEntryPacket> packet = new()
                    {
                        Original =
                        {
                            Id = packetId,
                            Stage = input.Complete ? TaskEntryPacketStage.Completed : TaskEntryPacketStage.Active,
                            Description = TextMember.FromHtml(input.Description),
                            Completed =
                            {
                                At = input.Complete_Date
                            },
                            Due =
                            {
                                At = input.Date_Due
                            },
                            Priority = priority,
                            Created =
                            {
                                At = DateTimeOffset.FromUnixTimeSeconds(input.Created),
                                By = PolymorphicIds.FromUser(input.Created_By ?? string.Empty)
                            },
                        },
                        Source =
                        {
                            Content = input.Serialize(),
                            View_Url = GetViewUrl(input)
                        }
                    };
                    yield return packet.Create();
                }

                if (FlagOptions.IsEnabled(Include_TaskEntryAssignedToUser))
                {
                    // The assignment packet reuses the task id as its own Id, since a task carries
                    // a single User_Id and so has at most one assignment.
                    Frame<TaskEntryAssignedToEntityPacket> packet = new Frame<TaskEntryAssignedToEntityPacket>()
                    {
                        Original =
                        {
                            Id = packetId,
                            TaskEntry =
                            {
                                Id = packetId
                            },
                            AssignedTo = PolymorphicIds.FromUser($"{input.User_Id}")
                        }
                    };
                    yield return packet.CreateIfValid();
                }

                (bool Include, string?, string Table)[] relations =
                [
                    (FlagOptions.IsEnabled(Include_TaskEntryRelatedContact), $"{input.Contact_Id}", MigrationDbContextTables.ContactPacket),
                    (FlagOptions.IsEnabled(Include_TaskEntryRelatedMatter), $"{input.Case_File_Id}", MigrationDbContextTables.MatterPacket)
                ];

                // Each tuple pairs a flag with the related id and the table that id belongs to,
                // and disabled entries are skipped.
                foreach ((bool include, string? relationId, string table) in relations)
                {
                    if (!include)
                    {
                        continue;
                    }

                    // The Id joins the task id with the table name, so the contact link and matter
                    // link of one task get different ids. RelatedTo tags the related id with its
                    // table so that it resolves against contact or matter packets.
                    Frame<TaskEntryRelatedEntityPacket> packet = new Frame<TaskEntryRelatedEntityPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(packetId, table),
                            TaskEntry =
                            {
                                Id = packetId
                            },
                            RelatedTo = PolymorphicIds.From(relationId, table)
                        }
                    };
                    yield return packet.CreateIfValid();
                }
            }
        }

        /// <summary>
        /// The cache object itself is the source sequence that the agent enumerates as its items.
        /// </summary>
        protected override IAsyncEnumerable<TaskEntryItemJson> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
