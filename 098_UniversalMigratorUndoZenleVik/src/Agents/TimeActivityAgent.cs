/*
 * Handles TimeActivityPacket items with no overrides, so every step comes from the base Agent.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.ZenleVik.Agents;

internal class TimeActivityAgent : Agent<TimeActivityPacket, Include_TimeActivity>
{
}
