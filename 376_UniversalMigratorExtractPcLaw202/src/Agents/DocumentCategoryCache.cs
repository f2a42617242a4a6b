using System;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;

namespace UniversalMigrator.Extract.PcLaw2021.Agents
{
    using Legacy;

    /// <summary>
    /// Id must be bigint NOT NULL for the clustered key; the unique index rejects duplicate
    /// category Ids.
    /// </summary>
    [Agents.Cache]
    [Agents.Index("ALTER TABLE " + nameof(DocumentCategories) + " ALTER COLUMN " + nameof(DocumentCategoryCache.Id) + " bigint NOT NULL")]
    [Agents.Index("CREATE UNIQUE CLUSTERED INDEX " + nameof(DocumentCategories) + "_Id" + " ON " + nameof(DocumentCategories) + "(" + nameof(DocumentCategoryCache.Id) + ")")]
    internal partial class DocumentCategoryCache : LegacyDatabaseDictionary<LegacyDatabase, long, DocumentCategory>
    {
    }
}
