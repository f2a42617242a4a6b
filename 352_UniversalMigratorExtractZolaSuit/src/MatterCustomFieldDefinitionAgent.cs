/*
 * Turns each cached matter custom field definition into a definition packet plus one preset packet
 * per picklist option, each kind gated by its own include switch. Items come from the cache's
 * SafeValues through GetItemsAsync, and ConvertItemAsync yields packets lazily as the consumer
 * iterates. A single identifier built from the matter table and the field's Cid ties every preset
 * back to its definition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.ZolaSuite.Agents;

namespace UniversalMigrator.Extract.ZolaSuite.Agents;

internal class MatterCustomFieldDefinitionAgent : Agent<CustomFieldDefinitionJson, Include_Any>
{
    /// <summary>
    /// Checked separately in ConvertItemAsync, so presets can be emitted while the definition
    /// packet is switched off, and the reverse.
    /// </summary>
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    public required MatterCustomFieldDefinitionApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFieldDefinitionJson Input, AgentContext InputContext)
    {
        // Computed once and used both as the definition's Id and as each preset's parent Id, so
        // the links match; the group agent builds the same identifier from the same Cid.
        string CustomFieldDefinitionIdentifier = GetCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Input.Cid);

        if (Include_MatterCustomFieldDefinition.IsEnabled())
        {
            Frame<CustomFieldDefinitionPacket> CustomFieldDefinition = new()
            {
                Original =
                {
                    Status = IsActive(Input.ActiveStatus),
                    Id = CustomFieldDefinitionIdentifier,
                    Kind = GetFieldType(Input.Field_Type),
                    DisplayOrder = Input.Index ?? default(long),
                    Subject = Input.Label ?? default(string?)!,
                    Description = Input.BindedValues?.Description ?? default(string?)!,

                    Required = Input.Required,

                    Parent =
                    {
                        Type = MigrationDbContextTables.MatterPacket
                    }
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            };

            yield return CustomFieldDefinition.Create();
        }

        if (Include_MatterCustomFieldPreset.IsEnabled())
        {
            // The using disposes the enumerator both when the options run out and when the
            // consumer stops iterating early.
            using var options = Input.GetPicklistOptions().GetEnumerator();

            while (options.MoveNext())
            {
                string Name = options.Current;

                Frame<CustomFieldPresetPacket> CustomFieldPreset = new()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(CustomFieldDefinitionIdentifier, Name),
                        Subject = Name,

                        CustomFieldDefinition =
                        {
                            Id = CustomFieldDefinitionIdentifier
                        }
                    }
                };

                yield return CustomFieldPreset.Create();
            }
        }
    }

    /// <summary>
    /// The token is not passed on; cancellation depends on the consumer of the returned sequence.
    /// </summary>
    protected override IAsyncEnumerable<CustomFieldDefinitionJson> GetItemsAsync(CancellationToken Token)
        => Cache.SafeValues.ToAsyncEnumerable();
}
