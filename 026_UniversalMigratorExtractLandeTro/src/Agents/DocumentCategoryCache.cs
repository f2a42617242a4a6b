/*
 * Declares DocumentCategoryCache over LegacyDatabase, keyed by long, holding DocumentCategory
 * values.
 */
using UniversalMigrator.Extract.LandeTro.Legacy;

namespace UniversalMigrator.Extract.LandeTro.Agents
{
    internal class DocumentCategoryCache : LegacyDatabaseDictionary<LegacyDatabase, long, DocumentCategory>
    {
    }
}
