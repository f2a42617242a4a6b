/*
 * Cache of document-category assignments keyed by a document and category id pair.
 */
namespace UniversalMigrator.Extract.Affinity.Agents;

internal class DocumentCategoryAssignmentCache() : LegacyDatabaseDictionary<LegacyDatabase, (long DocumentId, long CategoryId), Legacy.DocumentCategoryAssignment>;
