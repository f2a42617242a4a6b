using System;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;

namespace UniversalMigrator.Extract.PcLaw2021.Agents
{
    using Legacy;

    /// <summary>
    /// Categories keyed by long Id; duplicate Ids in the source make the unique clustered index
    /// creation fail.
    /// </summary>
    [Agents.Cache]
    [Agents.Index("ALTER TABLE " + nameof(DiaryCategories) + " ALTER COLUMN " + nameof(DiaryCategoryCache.Id) + " bigint NOT NULL")]
    [Agents.Index("CREATE UNIQUE CLUSTERED INDEX " + nameof(DiaryCategories) + "_Id" + " ON " + nameof(DiaryCategories) + "(" + nameof(DiaryCategoryCache.Id) + ")")]
    internal partial class DiaryCategoryCache : LegacyDatabaseDictionary<LegacyDatabase, long, DiaryCategory>
    {
    }
}
