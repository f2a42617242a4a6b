/*
 * A generic join option with CustomFieldCategoryParticipatingEntityPacket as its first and third
 * type arguments and TParent in the middle. TParent must be a Packet with a parameterless
 * constructor.
 */
using System.Linq.Expressions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

[DynamicallyIncludes<Include_CustomFieldCategoryParticipatingCustomFieldDefinition>]
public record Include_CustomFieldCategoryParticipatingCustomFieldDefinition<TParent> : JoinPacketEngineOption<CustomFieldCategoryParticipatingEntityPacket, TParent, CustomFieldCategoryParticipatingEntityPacket>
    where TParent : Packet, new();
