/*
 * Emits one custom field value packet for each non-blank field on every contact read from the
 * value API query, and only when the value include is enabled. The definition cache supplies each
 * field's type, so select-list answers can be rewritten into keys. Each packet keeps the
 * serialized field as its source and points back to its contact as parent.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.RocketMatter.Agents;

namespace UniversalMigrator.Extract.RocketMatter.Agents;

internal class ContactCustomFieldValueAgent : Agent<ContactJson, Include_Any>
{
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required ContactCustomFieldValueApiQuery Cache { protected get; init; }
    public required ContactCustomFieldDefinitionApiCache Definitions { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactJson Input, AgentContext InputContext)
    {
        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            foreach (var (index, field) in (Input.CustomFields).EmptyIfNull().WithIndexes())
            {
                // Fields with a definition id are keyed by contact id and field id. Fields without
                // one fall back to contact id, name (empty if null) and position, for example
                // contact 7, name Notes, index 2, so unnamed repeats stay distinct.
                var id = field.ContactFieldId != null
                    ? Frame.AggregateId($"{Input.Id}", $"{field.ContactFieldId}")
                    : Frame.AggregateId($"{Input.Id}", field.Name ?? "", $"{index}");
                var value = field.Value ?? "";

                if (value.IsNotBlank())
                {
                    // A null or unknown field id finds no definition, so the type is null and the
                    // value is left as it is.
                    var type = Definitions.ById.TryGetValue(field.ContactFieldId)?.Type;

                    if (type == CustomFieldDefinitionType.SelectList)
                    {
                        // A select-list answer becomes an aggregate of field id and option text,
                        // for example field 12 with Yes, instead of the raw text.
                        value = Frame.AggregateId($"{field.ContactFieldId}", value);
                    }
                }

                if (value.IsNotBlank())
                {
                    yield return new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id = id,
                            Value = value,
                            Parent = PolymorphicIds.FromContact($"{Input.Id}"),
                            CustomFieldDefinition = { Id = $"{field.ContactFieldId}" },
                        },

                        Source = { Content = Serialize(field) },
                    }.CreateIfValid();
                }
            }
        }
    }
    protected override IAsyncEnumerable<ContactJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
