/*
 * Emits up to twenty custom field values for each cached contact, one per Custom1 to Custom20
 * slot. The slot number is turned into the field definition id, so slot n lines up with the
 * definition made from label key n. When that label has a pick list, a non-blank value is
 * rewritten into the preset id the definition agent builds from the same definition id and the
 * option text.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribePerson;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal class PersonContactCustomFieldValueAgent : Agent<Person, Include_Any>
{
    protected override async IAsyncEnumerable<object?> ConvertItemAsync(Person Input, QueryExtractorInputContext InputContext)
    {
        // A missing Version passes a null record id to GetPersonId.
        string personId = GetPersonId(Input.Version?.RecordId);
        string personType = MigrationDbContextTables.ContactPacket;

        (int Index, string? Value)[] customFieldValues =
        [
            (1, Input.Custom1),
            (2, Input.Custom2),
            (3, Input.Custom3),
            (4, Input.Custom4),
            (5, Input.Custom5),
            (6, Input.Custom6),
            (7, Input.Custom7),
            (8, Input.Custom8),
            (9, Input.Custom9),
            (10, Input.Custom10),
            (11, Input.Custom11),
            (12, Input.Custom12),
            (13, Input.Custom13),
            (14, Input.Custom14),
            (15, Input.Custom15),
            (16, Input.Custom16),
            (17, Input.Custom17),
            (18, Input.Custom18),
            (19, Input.Custom19),
            (20, Input.Custom20),
        ];

        // Slots are handled in order from 1 to 20, and each one yields at most one frame.
        foreach ((int index, string? customValue) in customFieldValues)
        {
            string customFieldId = GetPersonId(index);
            // For example, with value "Gold" in slot 3 and label 3 having a ListId, the stored
            // Value becomes AggregateId(GetPersonId(3), "Gold"). Without a list, or with a blank
            // value, the text is kept as is. Source always keeps the plain text.
            string value = customValue.Coalesce();

            // Value may map to preset
            string presetFieldId = value.IsNotBlank() && Fields.ById.TryGetValue(index)?.ListId.IsNotBlank() == true
                ? Frame.AggregateId(customFieldId, value)
                : value;

            // The include check sits inside the loop, so when it is off no slot yields anything,
            // and CreateIfValid decides whether a frame is produced.
            if (Include_ContactCustomFieldValue.IsEnabled(false))
                yield return new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(personId, customFieldId),
                        Value = presetFieldId,
                        Parent = PolymorphicIds.From(personId, personType),
                        CustomFieldDefinition =
                        {
                            Id = customFieldId,
                        },
                    },
                    Source =
                    {
                        Content = value,
                    },
                }.CreateIfValid();
        }
    }

    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    public required PersonDetailsCache Cache { protected get; init; }
    /// <summary>
    /// This cache is looked up by slot index to find out whether that field's label has a pick
    /// list.
    /// </summary>
    public required PersonLabelCache Fields { protected get; init; }

    protected override IAsyncEnumerable<Person> GetItemsAsync(CancellationToken Token)
    {
        // The person cache itself is returned as the item sequence.
        return Cache;
    }
}
