/*
 * Array-style cache of document version entries from the legacy database.
 */
namespace UniversalMigrator.Extract.Liberate.Agents;

internal class DocumentVersionCache
	: LegacyDatabaseArray<LegacyDatabase, DocumentVersionEntry>;
