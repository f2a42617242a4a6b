using System;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;

namespace UniversalMigrator.Extract.PcLaw2021.Agents
{
    using Legacy;
    using UniversalMigrator.Data.Tables;

    /// <summary>
    /// Table and column names come from nameof, so renaming ActivityTemplates or Id changes the
    /// generated SQL.
    /// </summary>
    [Agents.Cache]
    [Agents.Index("ALTER TABLE " + nameof(ActivityTemplates) + " ALTER COLUMN " + nameof(ActivityTemplateCache.Id) + " bigint NOT NULL")]
    [Agents.Index("CREATE UNIQUE CLUSTERED INDEX " + nameof(ActivityTemplates) + "_Id" + " ON " + nameof(ActivityTemplates) + "(" + nameof(ActivityTemplateCache.Id) + ")")]
    internal partial class ActivityTemplateCache : LegacyDatabaseDictionary<LegacyDatabase, long, ActivityTemplate>
    {
    }
}
