/*
 * Turns each custom field group read from the cache into migration packets: a category packet for
 * the group and, for each field definition it holds, a participation link, a definition packet and
 * one preset packet per listed value. Each packet kind is yielded only when its own include switch
 * reports enabled, so the four switches are independent of one another. The group id is fed into
 * every derived id, and ConvertItemAsync is an async iterator, so packets are produced lazily as
 * the caller enumerates them.
 */
#region AgentGenerator
namespace UniversalMigrator.Extract.Egnyte.Agents
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using UniversalMigrator;
    using UniversalMigrator.Agents;
    using UniversalMigrator.Common.Egnyte.Caching;
    using UniversalMigrator.Connectivity.Egnyte;
    using UniversalMigrator.Extract.Egnyte;
    using UniversalMigrator.Storage;

    /// <summary>
    /// The four Include_ properties gate the packet kinds, and Cache is the sole source of groups.
    /// </summary>
    internal class CustomFieldGroupAgent : Agent<CustomFieldGroupJson, Include_Any>
    {
        public required Include_DocumentFileCustomFieldCategory Include_DocumentFileCustomFieldCategory { protected get; init; }

        public required Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }

        public required Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { protected get; init; }

        public required Include_DocumentFileCustomFieldPreset Include_DocumentFileCustomFieldPreset { protected get; init; }

        public required CustomFieldGroupApiCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFieldGroupJson Input, QueryExtractorInputContext InputContext)
        {
            // A group without an id throws before anything is yielded, since every packet below is
            // keyed on it.
            string id = Input.Id ?? throw new Exception();
            // Category and definition packets name the document file packet table as their parent
            // type, with no parent id set here.
            string documentFilePacketType = MigrationDbContextTables.DocumentFilePacket;

            // The missing-DisplayName throw sits inside this branch, so it only fires when
            // category packets are enabled.
            if (Include_DocumentFileCustomFieldCategory.IsEnabled(false))
                yield return new Frame<CustomFieldCategoryPacket>
                {
                    Original =
                    {
                        Id = id,
                        DisplayOrder = Input.Priority,
                        Subject = Input.DisplayName ?? throw new Exception(),
                        Parent =
                        {
                            Type = documentFilePacketType,
                        },
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                    },
                }.Create();

            // The dictionary key is discarded; the definition's own Id is used instead. A null
            // Keys yields no definitions, leaving the category packet as the group's only output.
            foreach ((string _, CustomFieldDefinitionJson customFieldDefinition) in Input.Keys.EmptyIfNull())
            {
                // One id serves as the link's Id, its Participant Id and the definition packet's
                // Id, which ties the link to its definition.
                string customFieldDefinitionId = GetCustomFieldDefinitionId(id, customFieldDefinition.Id);

                if (Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition.IsEnabled(false))
                    yield return new Frame<CustomFieldCategoryParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = customFieldDefinitionId,
                            CustomFieldCategory =
                            {
                                Id = id,
                            },
                            Participant =
                            {
                                Type = MigrationDbContextTables.CustomFieldDefinitionPacket,
                                Id = customFieldDefinitionId,
                            },
                        },
                    }.Create();

                if (Include_DocumentFileCustomFieldDefinition.IsEnabled(false))
                {
                    // Decimal maps to Number, while Enum takes the preset packet table name as its
                    // kind rather than a kind constant. Any other type throws, which halts this
                    // group after the packets already yielded.
                    string customFieldDefinitionPacketKind = customFieldDefinition.Type switch
                    {
                        CustomFieldDefinitionJsonType.Date => CustomFieldDefinitionPacketKind.Date,
                        CustomFieldDefinitionJsonType.Decimal => CustomFieldDefinitionPacketKind.Number,
                        CustomFieldDefinitionJsonType.Integer => CustomFieldDefinitionPacketKind.Integer,
                        CustomFieldDefinitionJsonType.Enum => MigrationDbContextTables.CustomFieldPresetPacket,
                        CustomFieldDefinitionJsonType.String => CustomFieldDefinitionPacketKind.TextLine,
                        _ => throw new Exception(),
                    };

                    // Description comes from HelpText and may be null, but a missing DisplayName
                    // throws.
                    yield return new Frame<CustomFieldDefinitionPacket>
                    {
                        Original =
                        {
                            Id = customFieldDefinitionId,
                            Kind = customFieldDefinitionPacketKind,
                            DisplayOrder = customFieldDefinition.Priority,
                            Subject = customFieldDefinition.DisplayName ?? throw new Exception(),
                            Description = customFieldDefinition.HelpText,
                            Parent =
                            {
                                Type = documentFilePacketType,
                            },
                        },
                        Source =
                        {
                            Content = Serialize(customFieldDefinition),
                        },
                    }.Create();
                }

                // This check does not depend on the definition switch, so presets can be yielded
                // while definition packets are off. Null Data yields none, and a null entry
                // throws.
                if (Include_DocumentFileCustomFieldPreset.IsEnabled(false))
                    foreach (string data in customFieldDefinition.Data.EmptyIfNull())
                    {
                        // The preset id is built from the group id, the definition id and the
                        // value text itself.
                        string customFieldPresetId = GetCustomFieldOptionId(id, customFieldDefinition.Id, data);

                        yield return new Frame<CustomFieldPresetPacket>
                        {
                            Original =
                            {
                                Id = customFieldPresetId,
                                Subject = data ?? throw new Exception(),
                                CustomFieldDefinition =
                                {
                                    Id = customFieldDefinitionId,
                                },
                            },
                        }.Create();
                    }
            }
        }

        /// <summary>
        /// The cache is handed back directly as the async item sequence.
        /// </summary>
        protected override IAsyncEnumerable<CustomFieldGroupJson> GetItemsAsync(CancellationToken Token) => Cache;
    }
}
#endregion
