/*
 * A polymorphic packet option that ties CustomFieldValuePacket to any constructible TParent
 * packet.
 */
using System.Linq.Expressions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_CustomFieldValue<TParent> : PolymorphicPacketEngineOption<CustomFieldValuePacket, TParent>
    where TParent : Packet, new();
