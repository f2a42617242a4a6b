/*
 * Converts each legacy contact custom field value into output objects through the shared custom
 * field helper, tagged with the contact packet table. The helper gets the type cache and the
 * definition cache's ById lookup to resolve each value's definition.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alvonix.Agents;

internal class ContactCustomFieldValueAgent : Agent<Legacy.ContactCustomFieldValue, Include_ContactCustomFieldValue>
{
    public required Legacy.CustomFieldTypeCache CustomFieldTypes { protected get; init; }
    public required Legacy.ContactCustomFieldDefinitionCache CustomFieldDefinitions { protected get; init; }

    protected override IAsyncEnumerable<object> ConvertItemAsync(
        Legacy.ContactCustomFieldValue Input,
        QueryExtractorInputContext InputContext)
    {
        return CustomFieldHelpers.CreateFrame(Input, MigrationDbContextTables.ContactPacket, CustomFieldTypes,
            CustomFieldDefinitions.ById).ToAsyncEnumerable();
    }
}
