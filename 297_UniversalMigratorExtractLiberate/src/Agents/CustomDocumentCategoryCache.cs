/*
 * Long-keyed cache of custom document categories from the legacy database.
 */
namespace UniversalMigrator.Extract.Liberate.Agents;

internal class CustomDocumentCategoryCache
	: LegacyDatabaseDictionary<LegacyDatabase, long, DocumentCategory_Custom>;
