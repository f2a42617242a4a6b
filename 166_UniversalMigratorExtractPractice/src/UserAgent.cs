/*
 * Declares active and archived user agents, each pairing a user cache with its matching status
 * provider.
 */
using UniversalMigrator.Common.PracticePanther.Agents;

namespace UniversalMigrator.Extract.PracticePanther.Agents
{
  internal class UserAgent_Active : UserAgent<UserCache_Active, ActivePacketStatusProvider>;

  internal class UserAgent_Archived : UserAgent<UserCache_Archived, ArchivedPacketStatusProvider>;
}
