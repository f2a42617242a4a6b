/*
 * Turns the custom values on an extendable Abacus object into custom field value packets.
 * Subclasses supply the parent field type, the parent table name and whether values are emitted at
 * all. ConvertItemAsync reads these once per item, then yields one frame per name/value pair. Each
 * frame is linked to its parent through a polymorphic id and to the definition resolved from field
 * type and field name.
 */
using System.Collections.Immutable;
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal abstract class CustomFieldValueAgent : Agent<ExtendableAbacusObject, Include_Any>
{
    protected abstract string GetParentFieldType();
    protected abstract string GetParentTableName();
    protected abstract bool Include_CustomFieldValue();

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ExtendableAbacusObject Input, QueryExtractorInputContext InputContext)
    {
        // If the object has no id, a generated one is used so its packets still get a parent.
        string ParentId = Input.Id ?? IdGen.Generate();
        string ParentFieldType = GetParentFieldType();
        string ParentTableName = GetParentTableName();

        if (Include_CustomFieldValue())
            foreach ((string FieldName, string Value) in Input.CustomValues)
            {
                string CustomFieldDefinitionId = GetCustomFieldDefinitionId(ParentFieldType, FieldName);

                yield return
                    new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId([ParentId, CustomFieldDefinitionId]),
                            Value = Value,
                            Parent = PolymorphicIds.From(ParentId, ParentTableName),
                            CustomFieldDefinition = { Id = CustomFieldDefinitionId },
                        },
                    }
                        .CreateIfValid();
            }
    }
}
