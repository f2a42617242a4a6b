/*
 * Turns each matter record from a cached API source into a stream of migration packets: the matter
 * itself, its tag links, contact and staff participants, and custom field values. GetItemsAsync
 * hands the cache over as the input sequence, and ConvertItemAsync runs once per record, yielding
 * packets lazily as the caller enumerates. Each group of packets is produced only when its include
 * switch is enabled, so the five switches decide what a record turns into. Child packet ids are
 * built from the matter id combined with a tag id, list index, role name or custom field key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Common.Lawcus.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawcus.Agents
{
    /// <summary>
    /// Reads MatterJsonBase records. Every include switch and the cache are required init-only
    /// properties, so all of them must be supplied when the agent is created.
    /// </summary>
    class MatterAgent : Agent<
        MatterJsonBase,
        Include_Any>
    {
        /// <summary>
        /// These switches gate the sections of ConvertItemAsync. The staff-participant rows and
        /// both custom-field blocks read their switch more than once.
        /// </summary>
        public required Include_Matter Include_Matter { protected get; init; }
        public required Include_TagRelatedMatter Include_TagRelatedMatter { protected get; init; }
        public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
        public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
        public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

        /// <summary>
        /// Returned as-is by GetItemsAsync, so the records come out in the cache's own order.
        /// </summary>
        public required MatterBaseApiCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(
            MatterJsonBase Input,
            QueryExtractorInputContext InputContext)
        {
            // The matter id is turned into a string once and reused as the matter packet id and as
            // the key prefix of every child packet.
            var matterId = $"{Input.Id}";

            // Names the matter table. It types the polymorphic references and is folded into the
            // tag and custom-field ids.
            var matterPacketType = MigrationDbContextTables.MatterPacket;

            if (Include_Matter.IsEnabled())
            {
                var practiceId = AgentHelpers.GetPracticeAreaId(Input.Practice);

                // The stage id is listed before the workflow id, so once blanks are filtered out,
                // Coalesce sees the stage first.
                var workflowId = new[]
                    {
                        AgentHelpers.GetWorkflowStageId(Input.Stage_Id),
                        AgentHelpers.GetWorkflowId(Input.Workflow_Id)
                    }
                    .WhereIsNotBlank()
                    .Coalesce();

                // Status mapping: Active becomes Open and Closed stays Closed. Archived and any
                // unrecognised value both become Archived. Source.Content keeps the serialized raw
                // input next to the mapped fields.
                var matter = new Frame<MatterPacket>()
                {
                    Original =
                    {
                        Status = Input.Status switch
                        {
                            MatterJsonStatus.Active => PacketStatus.Open,
                            MatterJsonStatus.Closed => PacketStatus.Closed,
                            MatterJsonStatus.Archived
                            or _ => PacketStatus.Archived
                        },
                        Id = matterId,
                        ReferenceCode = Input.Display_Number.Coalesce(),
                        Subject = Input.Name.Coalesce(),
                        Description = Input.Description_Parsed.Coalesce(),
                        Date_Closed = Input.Close_Date,
                        Date_Opened = Input.Open_Date,
                        ClientContact =
                        {
                            Id = $"{Input.Matter_Client_Id}"
                        },
                        MatterStage =
                        {
                            Id = workflowId
                        },
                        PracticeArea =
                        {
                            Id = practiceId
                        },
                        Created =
                        {
                            By = PolymorphicIds.FromUser($"{Input.Created_By}")
                        }
                    },
                    Source =
                    {
                        Content = Serialize(Input)
                    }
                };

                yield return matter.Create();
            }

            if (Include_TagRelatedMatter.IsEnabled())
            {
                // A null tag list yields nothing. Distinct drops repeated tag ids, so tags with
                // ids 5, 5, 7 give two link packets, not three.
                foreach (var tagId in Input.Tags
                    .EmptyIfNull()
                    .Select(x => x.Id)
                    .Distinct())
                {
                    var tag = new Frame<TagRelatedEntityPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(matterId, matterPacketType, $"{tagId}"),
                            Tag =
                            {
                                Id = AgentHelpers.GetTagId(tagId)
                            },
                            RelatedTo = PolymorphicIds.From(matterId, matterPacketType)
                        }
                    };

                    yield return tag.CreateIfValid();
                }
            }

            if (Include_MatterParticipatingContact.IsEnabled())
            {
                // Relations are keyed by list position, not contact id. The same contact listed
                // twice therefore gives two packets with ids (matter, 0) and (matter, 1).
                foreach ((var index, var x) in Input.Relations.EmptyIfNull().WithIndexes())
                {
                    // A relation with a null Type gets an empty role rather than a null one.
                    var participating = new Frame<MatterParticipatingEntityPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(matterId, $"{index}"),
                            Matter =
                            {
                                Id = matterId
                            },
                            Participant =
                            {
                                Type = MigrationDbContextTables.ContactPacket,
                                Id = $"{x.Contact_Id}",
                                Role = x.Type ?? ""
                            }
                        }
                    };

                    yield return participating.CreateIfValid();
                }
            }

            // One row per staff field, each carrying the same participating-user switch. The
            // billing attorney is recorded under the SupervisingAttorney role name, and the
            // originating timekeeper under OriginatingAttorney.
            foreach ((var enabled, var staffId, var type, var role) in new[]
            {
                (Include_MatterParticipatingUser.IsEnabled(), Input.Responsible_Attorney_Id, MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketNames.ResponsibleAttorney),
                (Include_MatterParticipatingUser.IsEnabled(), Input.Billing_Attorney_Id, MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketNames.SupervisingAttorney),
                (Include_MatterParticipatingUser.IsEnabled(), Input.Originating_Timekeeper_Id, MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketNames.OriginatingAttorney)
            })
            {
                // The switch lives in every row rather than around the loop, so a disabled switch
                // skips all three rows here.
                if (!enabled)
                {
                    continue;
                }

                // The id combines the matter with the role name. Each matter therefore has at most
                // one participant packet per staff role, whatever the staff id is.
                var participating = new Frame<MatterParticipatingEntityPacket>()
                {
                    Original =
                        {
                            Id = Frame.AggregateId(matterId, role),
                            Matter =
                            {
                                Id = matterId
                            },
                            Participant =
                            {
                                Type = type,
                                Id = $"{staffId}",
                                Role = role
                            }
                        }
                };

                yield return participating.CreateIfValid();
            }

            if (Include_MatterCustomFieldValue.IsEnabled())
            {
                // Three fixed record fields are written as values of static custom field
                // definitions. Each value goes through StringValue whatever its source type.
                foreach ((var name, var value) in new[]
                {
                    (CustomFieldDefinitionPacketNames.Custom_ReferenceCode, CustomFieldValuePacket.StringValue(Input.Number)),
                    (CustomFieldDefinitionPacketNames.Intake_Date, CustomFieldValuePacket.StringValue(Input.Lead_Created_At)),
                    (CustomFieldDefinitionPacketNames.Intake_Lost_Reason, CustomFieldValuePacket.StringValue(Input.Not_Hire_Reason))
                })
                {
                    // The definition id comes from the fixed field name and the matter type. It is
                    // reused as the last part of the value id, giving one value per definition per
                    // matter.
                    var customFieldDefinitionId = AgentHelpers.GetStaticCustomFieldId(name, matterPacketType);

                    var customFieldValue = new Frame<CustomFieldValuePacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(matterId, matterPacketType, customFieldDefinitionId),
                            Value = value,
                            Parent = PolymorphicIds.From(matterId, matterPacketType),
                            CustomFieldDefinition =
                            {
                                Id = customFieldDefinitionId
                            }
                        }
                    };

                    yield return customFieldValue.CreateIfValid();
                }
            }

            // Same switch as the block above. This pass covers the record's free-form custom
            // fields instead of the fixed ones.
            if (Include_MatterCustomFieldValue.IsEnabled())
            {
                // Fields are grouped by name so that repeated entries with the same name can be
                // told apart by their position within the group.
                var customFieldValues = Input.Custom_Fields
                    .EmptyIfNull()
                    .GroupBy(x => x.Name);

                foreach (var x in customFieldValues)
                {
                    // The index restarts for each name group. Two fields named "Court" get indexes
                    // 0 and 1, so their ids end in ("Court", "0") and ("Court", "1").
                    foreach ((var index, var y) in x.WithIndexes())
                    {
                        var customFieldDefinitionId = AgentHelpers.GetDynamicCustomFieldId(y.Name, matterPacketType);

                        // A null value becomes an empty string, and surrounding whitespace is
                        // removed before any prefixing.
                        var value = (y.Value ?? "").Trim();

                        // For dropdowns, the chosen text is turned into an id prefixed by the
                        // field's definition id. For example, text "Open" under definition D
                        // becomes PrefixId(D, "Open") instead of staying raw text.
                        if (y.Type == CustomFieldDefinitionJsonType.Dropdown)
                        {
                            value = Frame.PrefixId(customFieldDefinitionId, value);
                        }

                        var customFieldValue = new Frame<CustomFieldValuePacket>()
                        {
                            Original =
                            {
                                Id = Frame.AggregateId(matterId, matterPacketType, x.Key ?? "", $"{index}"),
                                Value = value,
                                Parent = PolymorphicIds.From(matterId, matterPacketType),
                                CustomFieldDefinition =
                                {
                                    Id = customFieldDefinitionId
                                }
                            }
                        };

                        yield return customFieldValue.CreateIfValid();
                    }
                }
            }
        }

        /// <summary>
        /// No filtering or paging happens here, and the token is not passed on. Enumeration is left
        /// entirely to the cache.
        /// </summary>
        protected override IAsyncEnumerable<MatterJsonBase> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
