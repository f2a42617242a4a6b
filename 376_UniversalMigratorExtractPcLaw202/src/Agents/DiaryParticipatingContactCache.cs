using System;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;

namespace UniversalMigrator.Extract.PcLaw2021.Agents
{
    using Legacy;

    /// <summary>
    /// Rows are indexed on their own Id; DiaryParticipatingContactCache_ByDiaryId regroups them by
    /// DiaryId, since one diary entry can list several contacts.
    /// </summary>
    [Agents.Cache]
    [Agents.Index("ALTER TABLE " + nameof(DiaryParticipatingContacts) + " ALTER COLUMN " + nameof(DiaryParticipatingContactCache.Id) + " bigint NOT NULL")]
    [Agents.Index("CREATE UNIQUE CLUSTERED INDEX " + nameof(DiaryParticipatingContacts) + "_Id" + " ON " + nameof(DiaryParticipatingContacts) + "(" + nameof(DiaryParticipatingContactCache.Id) + ")")]
    internal partial class DiaryParticipatingContactCache : LegacyDatabaseDictionary<LegacyDatabase, long, DiaryParticipatingContact>
    {
    }
}
