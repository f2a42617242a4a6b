/*
 * Turns each contact custom-field instance from the source API into one custom-field value packet
 * attached to its contact. GetItemsAsync supplies the instances by enumerating the injected query.
 * ConvertItemAsync builds one frame per instance, using the definition cache to decide how the
 * value is encoded, and yields it only if it passes validation.
 */
using CYNOVIA.FenviRex;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Extract.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenviRex.Agents;

internal class ContactCustomFieldValueAgent : Agent<RelationshipTypeCustomFieldInstanceJson, Include_Any>
{
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue
    {
        protected get;
        init;
    } = null!;

    public required RelationshipTypeCustomFieldInstanceApiQuery Cache
    {
        protected get;
        init;
    } = null!;

    public required RelationshipTypeCustomFieldDefinitionApiCache FieldTypes
    {
        protected get;
        init;
    } = null!;

    /// <inheritdoc/>
    protected override async IAsyncEnumerable<object> ConvertItemAsync
        (
        RelationshipTypeCustomFieldInstanceJson Input,
        QueryExtractorInputContext InputContext
        )
    {
        // A missing source id becomes an empty string rather than null, so the packet always
        // carries a string id.
        string Id = Input.Id ?? "";

        if (Include_ContactCustomFieldValue.IsEnabled(false))
        {
            string ParentId = $"{Input.Links?.Participant}";

            string ParentType = MigrationDbContextTables.ContactPacket;

            string Value = Input.StringValue ?? "";

            // The definition is looked up by the instance's field link; if the link or the
            // definition is missing, the null-conditional yields null, no case matches, and the
            // raw string value is kept.
            switch (FieldTypes.ById.TryGetValue
                (Input.Links?.ParticipantTypeDataField) ?.DataType)
            {
                // Handle types without human-readable labels...
                case CustomFieldDefinitionDataType.DropDown:
                case CustomFieldDefinitionDataType.DropDownMulti:
                    // Drop-down values are qualified by their field definition id, so a definition
                    // "42" with stored value "7" becomes "42::7".
                    Value = $"{Input.Links?.ParticipantTypeDataField}::{Input.StringValue}";
                    break;
            }

            // When the instance has no links, this interpolates to an empty string.
            string CustomFieldDefinitionId =
                $"{Input.Links?.ParticipantTypeDataField}";

            Frame<CustomFieldValuePacket> Instance = new()
            {
                Original =
                {
                    Id = Id,

                    Value = Value,
                    
                    Parent =
                        PolymorphicIds.From(ParentId, ParentType),

                    CustomFieldDefinition =
                        { Id = CustomFieldDefinitionId },

                    Created =
                        { At = Input.CreatedTimestamp },

                    Updated =
                        { At = Input.ModifiedTimestamp },
                },

                Source =
                {
                    Content = Serialize(Input),
                },
            };

            // Only instances that pass CreateIfValid are emitted; an invalid one produces nothing
            // at all.
            if (Instance.CreateIfValid() is { } ValidatedItem)
                yield return ValidatedItem;
        }
    }

    /// <inheritdoc/>
    protected override IAsyncEnumerable<RelationshipTypeCustomFieldInstanceJson>
        GetItemsAsync
        (
        CancellationToken Token = default
        ) =>
        Cache;
}
