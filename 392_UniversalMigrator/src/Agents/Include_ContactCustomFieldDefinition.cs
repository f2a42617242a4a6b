/*
 * Fixes the custom field definition include to ContactPacket, adding nothing beyond its base.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_ContactCustomFieldDefinition : Include_CustomFieldDefinition<
	ContactPacket
	>
{
}
