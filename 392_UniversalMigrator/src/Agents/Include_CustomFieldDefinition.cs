/*
 * A join option with CustomFieldDefinitionPacket as both outer type arguments and TParent between
 * them; the attribute names the non-generic record.
 */
using System.Linq.Expressions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

[DynamicallyIncludes<Include_CustomFieldDefinition>]
public record Include_CustomFieldDefinition<TParent> : JoinPacketEngineOption<CustomFieldDefinitionPacket, TParent, CustomFieldDefinitionPacket>
    where TParent : Packet, new();
