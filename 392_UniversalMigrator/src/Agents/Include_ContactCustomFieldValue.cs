/*
 * Fixes the custom field value include to ContactPacket, adding nothing beyond its base.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_ContactCustomFieldValue : Include_CustomFieldValue<
	ContactPacket
	>
{
}
