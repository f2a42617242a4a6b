/*
 * Turns each cached contact summary into custom field value packets. For every custom field the
 * API lists for that contact, each value becomes one frame keyed by contact, field definition and
 * value position. Picklist values are mapped to an option-based id, and nothing is produced while
 * the include switch is off.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.ZolaSuite.Agents;

namespace UniversalMigrator.Extract.ZolaSuite.Agents;

internal class ContactCustomFieldValueAgent : Agent<ContactSummaryJson, Include_Any>
{
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required ContactSummaryApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactSummaryJson Group, AgentContext InputContext)
    {
        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            string contactId = GetContactId(Group);
            string contactTable = MigrationDbContextTables.ContactPacket;

            foreach (var (_, cfDef) in await InputContext.ApiClient.ContactCustomFieldValue.ListAsync(Group).DefaultAwait())
            {
                // The definition id depends only on the contact table and the field's Cid, so the
                // same field gets one shared id across all contacts.
                string cfdId = GetCustomFieldDefinitionId(contactTable, cfDef.Cid);

                var picklistOptions = cfDef.GetPicklistOptions();
                foreach ((int valueIndex, object cfValue) in cfDef.GetValues().WithIndexes())
                {
                    object coercedValue = cfValue;
                    if (cfDef.Field_Type.IsPicklist())
                    {
                        // A text value that parses to an in-range index picks that option: "2"
                        // with three options uses options[2]. Non-numeric text falls back to -1,
                        // and so does any out-of-range number such as "5"; both use the raw
                        // value's text instead.
                        if (cfValue is string textValue
                            && textValue.Parse().AsInt().TryGetValue(-1) is int optionIndex
                            && optionIndex >= 0 && optionIndex < picklistOptions.Count)
                            coercedValue = Frame.AggregateId(cfdId, picklistOptions[optionIndex]);
                        else
                            coercedValue = Frame.AggregateId(cfdId, $"{cfValue}");
                    }

                    // The value index is part of the Id, which keeps multiple values of one field
                    // distinct, and it also sets DisplayOrder.
                    var cpFrame = new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(contactId, cfdId, $"{valueIndex}"),
                            DisplayOrder = valueIndex,

                            Value = CustomFieldValuePacket.StringValue(coercedValue),
                            Parent = PolymorphicIds.From(contactId, contactTable),
                            CustomFieldDefinition = { Id = cfdId },
                        }
                    }.CreateIfValid();
                    yield return cpFrame;
                }
            }
        }
    }

    /// <summary>
    /// Items come straight from the contact summary cache rather than a fresh API listing.
    /// </summary>
    protected override IAsyncEnumerable<ContactSummaryJson> GetItemsAsync(CancellationToken Token) => Cache;
}
