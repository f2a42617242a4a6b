/*
 * A join option over CustomFieldPresetPacket, TParent and CustomFieldValuePacket; the attribute
 * names the obsolete non-generic record.
 */
using System.Linq.Expressions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

[DynamicallyIncludes<Include_CustomFieldPreset>]
public record Include_CustomFieldPreset<TParent> : JoinPacketEngineOption<CustomFieldPresetPacket, TParent, CustomFieldValuePacket>
    where TParent : Packet, new();
