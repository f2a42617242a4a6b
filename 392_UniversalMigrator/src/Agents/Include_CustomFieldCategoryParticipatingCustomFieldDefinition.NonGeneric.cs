/*
 * An obsolete join option over the participating-entity packet, CustomFieldCategoryPacket and
 * CustomFieldDefinitionPacket, in that order, with no members.
 */
using System;
using System.Linq.Expressions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

[Obsolete]
public record Include_CustomFieldCategoryParticipatingCustomFieldDefinition : JoinPacketEngineOption<CustomFieldCategoryParticipatingEntityPacket, CustomFieldCategoryPacket, CustomFieldDefinitionPacket>;
