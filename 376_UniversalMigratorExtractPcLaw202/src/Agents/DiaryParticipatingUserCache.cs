using System;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;

namespace UniversalMigrator.Extract.PcLaw2021.Agents
{
    using Legacy;

    /// <summary>
    /// Indexed on its own Id; grouping by diary entry happens in
    /// DiaryParticipatingUserCache_ByDiaryId, which reads this cache as its source.
    /// </summary>
    [Agents.Cache]
    [Agents.Index("ALTER TABLE " + nameof(DiaryParticipatingUsers) + " ALTER COLUMN " + nameof(DiaryParticipatingUserCache.Id) + " bigint NOT NULL")]
    [Agents.Index("CREATE UNIQUE CLUSTERED INDEX " + nameof(DiaryParticipatingUsers) + "_Id" + " ON " + nameof(DiaryParticipatingUsers) + "(" + nameof(DiaryParticipatingUserCache.Id) + ")")]
    internal partial class DiaryParticipatingUserCache : LegacyDatabaseDictionary<LegacyDatabase, long, DiaryParticipatingUser>
    {
    }
}
