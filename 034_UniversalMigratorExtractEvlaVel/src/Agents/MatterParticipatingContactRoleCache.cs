/*
 * Gives LegacyDatabaseDictionary, closed over LegacyDatabase, string and
 * MatterParticipatingContactRole, a single named type.
 */
#region

using System.Collections.Concurrent;
using UniversalMigrator.Extract.EvlaVel.Legacy;
using UniversalMigrator.Storage;

#endregion

namespace UniversalMigrator.Extract.EvlaVel.Agents
{
    /// <summary>
    /// It declares no members, so all its behavior comes from LegacyDatabaseDictionary.
    /// </summary>
    internal class MatterParticipatingContactRoleCache : LegacyDatabaseDictionary<LegacyDatabase, string, MatterParticipatingContactRole>
    {
    }
}
