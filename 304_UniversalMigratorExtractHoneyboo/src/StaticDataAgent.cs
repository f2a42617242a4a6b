/*
 * Emits a fixed set of custom field definitions for matters: location, referral source and budget.
 * GetItemsAsync builds each definition as a finished frame and skips any whose parent type the
 * include switch does not cover. ConvertItemAsync passes every item through unchanged, so the
 * frames built here are the agent's output.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Honeybook.Agents
{
    internal class StaticDataAgent : Agent<
        object,
        Include_Any>
    {
        public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition
        {
            protected get;
            init;
        }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(
            object Input,
            QueryExtractorInputContext InputContext)
        {
            yield return Input;
        }

        protected override async IAsyncEnumerable<object> GetItemsAsync(
            System.Threading.CancellationToken Token)
        {
            (string Parent_Type, string Name, string Kind)[] Items = [
                    ( MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Location, CustomFieldDefinitionPacketKind.TextLine ),
                    ( MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Referral_Source, MigrationDbContextTables.CustomFieldPresetPacket ),
                    ( MigrationDbContextTables.MatterPacket, Custom_Matter_Budget, CustomFieldDefinitionPacketKind.Money )
                ];

            foreach ((string Parent_Type, string Name, string Kind) Item in Items)
            {
                // All three entries share the matter parent, so this check keeps or drops them
                // together.
                if (Include_MatterCustomFieldDefinition.Includes_Parent(Item.Parent_Type) == false)
                {
                    continue;
                }

                Frame<CustomFieldDefinitionPacket> Entity = new Frame<CustomFieldDefinitionPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Item.Parent_Type, Item.Name),
                        Kind = Item.Kind,
                        Subject = Item.Name,
                        Visibility = default,
                        Parent =
                        {
                            Type = Item.Parent_Type,
                        },
                    },

                }.Create();

                yield return Entity;
            }
        }
    }
}
