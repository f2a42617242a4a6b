/*
 * An obsolete non-generic packet option over CustomFieldPresetPacket, with no members.
 */
using System;
using System.Linq.Expressions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

[Obsolete]
public record Include_CustomFieldPreset : PacketEngineOption<CustomFieldPresetPacket>;
