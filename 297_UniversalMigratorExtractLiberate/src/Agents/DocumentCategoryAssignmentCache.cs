/*
 * Array-style cache of document category assignments, with no key type parameter.
 */
namespace UniversalMigrator.Extract.Liberate.Agents;

internal class DocumentCategoryAssignmentCache
	: LegacyDatabaseArray<LegacyDatabase, DocumentCategoryAssignment>;
