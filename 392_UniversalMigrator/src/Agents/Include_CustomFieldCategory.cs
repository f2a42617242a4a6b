/*
 * A join option pairing CustomFieldCategoryPacket with any TParent Packet that has a parameterless
 * constructor; DynamicallyIncludes names the obsolete non-generic record.
 */
using System.Linq.Expressions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

[DynamicallyIncludes<Include_CustomFieldCategory>]
public record Include_CustomFieldCategory<TParent> : JoinPacketEngineOption<CustomFieldCategoryPacket, TParent, CustomFieldCategoryPacket>
    where TParent : Packet, new();
