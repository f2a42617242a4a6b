/*
 * Turns each ClientReferenceCode row into at most one custom field value on the row's contact, and
 * emits it only when the contact custom field value include is enabled. The value's definition id
 * comes from the contact packet table name and the fixed reference-code definition name. The
 * value's own id combines the row id with that definition id.
 */
using UniversalMigrator.Extract.ZalroRio.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

internal class ClientReferenceCodeAgent : Agent<ClientReferenceCode, Include_Any>
{
    /// <summary>
    /// Gate for the only output. It is required and init-only, so it must be supplied when the
    /// agent is created.
    /// </summary>
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync
    (
        ClientReferenceCode Input,
        QueryExtractorInputContext InputContext
    )
    {
        var inputId = $"{Input.Id}";

        /*
         * Custom field value
         */

        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            var definitionId = CustomFieldDefinitionPacketNames.Custom_ReferenceCode;
            var parentId = $"{Input.Contactd_Id}";
            var parentType = MigrationDbContextTables.ContactPacket;

            // This depends only on constants, not on the row. Every value this agent yields
            // therefore points at the same definition id.
            var customFieldId = Frame.AggregateId(parentType,  definitionId);
            var customFieldValue =
                new Frame<CustomFieldValuePacket>
                {
                    Original =
                        new CustomFieldValuePacket
                        {
                            Id = Frame.AggregateId(inputId, customFieldId),
                            Value = Input.Custom_ClientReferenceCode,
                            Parent = PolymorphicIds.From(parentId, parentType),
                            CustomFieldDefinition = { Id = customFieldId }
                        }
                }.CreateIfValid();

            // Yields whatever CreateIfValid returns. When the include is disabled, nothing is
            // yielded for the row.
            yield return customFieldValue;
        }
    }
}
