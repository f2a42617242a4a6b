/*
 * Handles FeeActivityPacket items with no overrides, so all steps come from the base Agent.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.ZenleVik.Agents;

internal class FeeActivityAgent : Agent<FeeActivityPacket, Include_FeeActivity>
{
}
