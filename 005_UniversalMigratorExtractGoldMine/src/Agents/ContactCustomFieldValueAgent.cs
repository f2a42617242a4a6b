/*
 * Exports the stored contact values of each contact custom field. For every definition from the
 * same list the definition agent uses, it streams rows from the legacy table and column named by
 * that definition. It yields one value packet per row, and each packet's Id combines the
 * definition and contact ids. Values of picklist fields are replaced by the aggregate id that the
 * definition agent gives the matching preset, so they point at presets rather than at raw text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.GoldMine.Legacy;
using UniversalMigrator.Agents;
using LegacyCustomFieldView = UniversalMigrator.Extract.GoldMine.Legacy.CustomFieldView;
using UniversalMigrator.Extensions;

namespace UniversalMigrator.Extract.GoldMine.Agents
{
    class ContactCustomFieldValueAgent : Agent<GetCustomFieldDefinitionResult, Include_Any>
    {
        public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
        public required Include_ContactCustomFieldDefinitionNames Include_ContactCustomFieldDefinitionNames { protected get; init; }
        public required ContactCustomFieldDefinitionCache Cache { protected get; init; }
        public required PicklistOptionValueCache PicklistValues { protected get; init; }
        public required CustomFieldViewCache ViewCache { protected get; init; }

        
        
        protected override async IAsyncEnumerable<object> ConvertItemAsync(GetCustomFieldDefinitionResult Result, QueryExtractorInputContext InputContext)
        {
            var Definition = Result.Definition;
            bool IsPicklistField = false;
            // This is computed once per definition before the row loop, from whether any picklist
            // option exists for the column.
            if (PicklistValues.ByIds[Definition.Column].Any())
            {
                IsPicklistField = true;
            }

            // The await using disposes the legacy row enumerator whether iteration completes,
            // stops early or throws.
            await using var CustomFieldValueEnumerator = LegacyDb.ListContactCustomFieldValuesAsync(Definition.Table, Definition.Column).DefaultAwait().GetAsyncEnumerator();

            while (await CustomFieldValueEnumerator.MoveNextAsync())
            {
                var CustomFieldValue = CustomFieldValueEnumerator.Current;
                var FieldValue = CustomFieldValue.Value;
                var Value = FieldValue;
                // For a picklist, a raw value "Red" under definition Id D becomes AggregateId(D,
                // "Red"), the Id the definition agent gives the preset for option "Red", while
                // other fields keep the raw text.
                if (IsPicklistField)
                    Value = Frame.AggregateId(Definition.Id, FieldValue);

                if (Include_ContactCustomFieldValue.IsEnabled(false))
                { 
                    Frame<CustomFieldValuePacket> CustomFieldValueFrame = new Frame<CustomFieldValuePacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(Definition.Id, CustomFieldValue.ContactId),
                            Value = Value,
                            Parent = PolymorphicIds.FromContact(CustomFieldValue.ContactId),
                            CustomFieldDefinition =
                            {
                                Id = Definition.Id
                            }
                        }
                        
                    };
                    yield return CustomFieldValueFrame.CreateIfValid();
                }
            }
        }
        protected override IAsyncEnumerable<GetCustomFieldDefinitionResult> GetItemsAsync(CancellationToken Token)
        {
            return AgentHelpers.GetCustomFieldDefinitions(
                Include_ContactCustomFieldDefinitionNames.Value, 
                CustomFieldParentType.Contact, 
                ViewCache.SafeValues,
                Cache.SafeValues)
                .ToAsyncEnumerable();
        }

    }
}
