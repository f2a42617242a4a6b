/*
 * Long-keyed cache of standard document categories from the legacy database.
 */
namespace UniversalMigrator.Extract.Liberate.Agents;

internal class StandardDocumentCategoryCache
	: LegacyDatabaseDictionary<LegacyDatabase, long, DocumentCategory_Standard>;
