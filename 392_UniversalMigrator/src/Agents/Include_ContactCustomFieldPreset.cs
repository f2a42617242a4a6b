/*
 * Fixes the custom field preset include to ContactPacket, adding nothing beyond its base.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_ContactCustomFieldPreset : Include_CustomFieldPreset<
	ContactPacket
	>
{
}
