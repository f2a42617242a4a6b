/*
 * Converts one MatterCustomFieldValue row into migration frames. A row whose screen definition is
 * multi-row is treated as a custom object instance. Such a row can yield the instance frame, a
 * link from the instance back to its matter, and field values parented to the instance. Any other
 * row yields field values parented to the matter. Each kind of output is gated by its own Include
 * switch.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents
{
    partial class MatterCustomFieldValueAgent
    {
        public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }
        public required Include_CustomObjectCustomFieldValue Include_CustomObjectCustomFieldValue { protected get; init; }
        public required Include_CustomObjectInstanceRelatedMatter Include_CustomObjectInstanceRelatedMatter { protected get; init; }
        public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
        /// <summary>
        /// Screen definitions looked up by ScreenId; only one with MultiRow set moves a row under a
        /// custom object instance.
        /// </summary>
        public required MatterCustomScreenDefinitionCache CustomObjectDefinitions { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCustomFieldValue Input, QueryExtractorInputContext InputContext)
        {
            // These start as the matter case: a row with Id 42 and MatterId 7 gives "42", "7" and
            // the matter table name, and only the multi-row branch replaces the parent pair.
            var Id = $"{Input.Id}";
            var ParentId = $"{Input.MatterId}";
            var ParentType = MigrationDbContextTables.MatterPacket;
            var HasCustomObject = false;

            // The property pattern fails both when no definition is found and when MultiRow is
            // false, so unknown screens fall back to plain matter values.
            if (CustomObjectDefinitions.ById.TryGetValue(Input.ScreenId) is { MultiRow: true } CustomObjectDefinition)
            {
                HasCustomObject = true;
                ParentId = GetCustomObjectInstanceId(Input.Id);
                // The definition id, as text, becomes the instance's CustomObjectDefinition id and
                // the value frames' parent type.
                ParentType = $"{CustomObjectDefinition.Id}";
            }

            if (Include_CustomObjectInstance.IsEnabled() && HasCustomObject)
            {
                yield return new Frame<CustomObjectInstancePacket>
                {
                    Original =
                    {
                        Id = ParentId,
                        CustomObjectDefinition = { Id = ParentType },
                    }
                }.Create();
            }

            if (Include_CustomObjectInstanceRelatedMatter.IsEnabled() && HasCustomObject)
            {
                var RelatedMatterId = $"{Input.MatterId}";
                var RelatedMatterType = MigrationDbContextTables.MatterPacket;

                // The link reuses the row's own Id and ties the instance to the matter the row
                // came from.
                yield return new Frame<UniversalMigrator.Storage.CustomObjectInstanceRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = Id,
                        CustomObjectInstance = { Id = ParentId },
                        RelatedTo = 
                        {
                            Type = RelatedMatterType,
                            Id = RelatedMatterId
                        },
                    }
                }.Create();
            }

            // For a given row only one switch governs its values: the custom object switch for
            // multi-row screens and the matter switch otherwise.
            if ((HasCustomObject && Include_CustomObjectCustomFieldValue.IsEnabled()) || (!HasCustomObject && Include_MatterCustomFieldValue.IsEnabled()))
            {
                // Picklist strings go through the picklist variant, so their value becomes an
                // option id scoped to the field rather than raw text.
                await foreach (var item in
                    new IAsyncEnumerable<object>[] {
                        GetValuesAsync(Id, Input.ScreenId, ParentId, ParentType, MatterCustomFieldValueColumns.Strings, Input.Strings),
                        GetValuesAsync(Id, Input.ScreenId, ParentId, ParentType, MatterCustomFieldValueColumns.MultiStrings, Input.MultiStrings),
                        GetValuesAsync(Id, Input.ScreenId, ParentId, ParentType, MatterCustomFieldValueColumns.Comments, Input.Comments),
                        GetValuesAsync(Id, Input.ScreenId, ParentId, ParentType, MatterCustomFieldValueColumns.Integers, Input.Integers),
                        GetValuesAsync(Id, Input.ScreenId, ParentId, ParentType, MatterCustomFieldValueColumns.Money, Input.Money),
                        GetValuesAsync(Id, Input.ScreenId, ParentId, ParentType, MatterCustomFieldValueColumns.Decimals, Input.Decimals),
                        GetValuesAsync(Id, Input.ScreenId, ParentId, ParentType, MatterCustomFieldValueColumns.Dates, Input.Dates),
                        GetValuesAsync(Id, Input.ScreenId, ParentId, ParentType, MatterCustomFieldValueColumns.Bools, Input.Bools),
                        GetValuesAsync(Id, Input.ScreenId, ParentId, ParentType, MatterCustomFieldValueColumns.Picklists, Input.Picklists),
                        GetPicklistValuesAsync(Id, Input.ScreenId, ParentId, ParentType, MatterCustomFieldValueColumns.PicklistStrings, Input.PicklistStrings),
                    }.SelectMany().DefaultAwait())
                {
                    yield return item;
                }
            }
        }
    }
}
