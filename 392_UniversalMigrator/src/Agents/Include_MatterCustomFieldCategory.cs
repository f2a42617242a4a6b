/*
 * Fixes the custom field category include to MatterPacket, adding nothing beyond its base.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_MatterCustomFieldCategory : Include_CustomFieldCategory<
	MatterPacket
	>
{
}
