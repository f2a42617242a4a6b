/*
 * Runs the audit agent on source database metadata with command-line arguments.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Utilities.DataValidation.Agents;
using static UniversalMigrator.Storage.MigrationDbContextTables;

await AuditAgent.Execute(SourceDatabase.Metadata, null, false, args);
