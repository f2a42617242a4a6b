/*
 * A non-generic join option over the related-entity packet, CustomObjectInstancePacket and
 * MatterPacket, with no members.
 */
using System.Linq.Expressions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_CustomObjectInstanceRelatedMatter : JoinPacketEngineOption<CustomObjectInstanceRelatedEntityPacket, CustomObjectInstancePacket, MatterPacket>;
