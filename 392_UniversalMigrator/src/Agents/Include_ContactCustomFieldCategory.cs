/*
 * Fixes the custom field category include to ContactPacket, adding nothing beyond its base.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_ContactCustomFieldCategory : Include_CustomFieldCategory<
	ContactPacket
	>
{
}
