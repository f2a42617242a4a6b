/*
 * Fixes the participating custom field definition include to MatterPacket, adding nothing beyond
 * its base.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition : Include_CustomFieldCategoryParticipatingCustomFieldDefinition<
	MatterPacket
	>
{
}
