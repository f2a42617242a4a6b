/*
 * Turns one typed column dictionary of a custom field value row into CustomFieldValuePacket
 * frames, yielding one frame per dictionary entry. Columns maps the entry's integer key to a
 * column name. With ScreenId, that name selects the field definition. With ParentId and RootId, it
 * forms the value's id.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents
{
    internal partial class MatterCustomFieldValueAgent : Agent<MatterCustomFieldValue, Include_Any>
    {
        protected static async IAsyncEnumerable<object> GetValuesAsync<T>(string RootId, long ScreenId, string ParentId, string ParentType, IDictionary<int, string> Columns, IDictionary<int, T> Values)
        {
            foreach (var (Index, Value) in Values)
            {
                // Column feeds both the definition id and the value id, so entries of one row with
                // different columns get distinct ids.
                var Column = Columns.TryGetValue(Index);
                var CustomFieldDefinitionId = Agent<MatterCustomFieldValue, Include_Any>.GetCustomFieldDefinitionId(ScreenId, Column);
                var CustomFieldValueString = CustomFieldValuePacket.StringValue(Value);
                var CustomFieldValue = new Frame<CustomFieldValuePacket>
                {
                    Original = {
                        Id = Frame.AggregateId(ParentId, RootId, Column),
                        Value = CustomFieldValueString,
                        Parent = PolymorphicIds.From(ParentId, ParentType),
                        CustomFieldDefinition = {
                            Id = CustomFieldDefinitionId
                        }
                    }
                }.CreateIfValid();

                yield return CustomFieldValue;
            }
        }

        /// <summary>
        /// Has the same shape as GetValuesAsync and differs only in how the value text is formed.
        /// </summary>
        protected static async IAsyncEnumerable<object> GetPicklistValuesAsync<T>(string RootId, long ScreenId, string ParentId, string ParentType, IDictionary<int, string> Columns, IDictionary<int, T> Values)
        {
            foreach (var (Index, Value) in Values)
            {
                var Column = Columns.TryGetValue(Index);
                var CustomFieldDefinitionId = Agent<MatterCustomFieldValue, Include_Any>.GetCustomFieldDefinitionId(ScreenId, Column);
                // Here the stored value is the definition id aggregated with the raw value, so
                // picklist text becomes an option id tied to its field.
                var CustomFieldValueString = Frame.AggregateId(CustomFieldDefinitionId, CustomFieldValuePacket.StringValue(Value));
                var CustomFieldValue = new Frame<CustomFieldValuePacket>
                {
                    Original = {
                        Id = Frame.AggregateId(ParentId, RootId, Column),
                        Value = CustomFieldValueString,
                        Parent = PolymorphicIds.From(ParentId, ParentType),
                        CustomFieldDefinition = {
                            Id = CustomFieldDefinitionId
                        }
                    }
                }.CreateIfValid();

                yield return CustomFieldValue;
            }
        }
    }
}
