/*
 * Typed cache of legacy document categories, using a long key type.
 */
namespace UniversalMigrator.Extract.Affinity.Agents;

internal class DocumentCategoryCache() : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.DocumentCategory>;
