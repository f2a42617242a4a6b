/*
 * Declares option marker records for five CSV inputs: users, document categories, client matters,
 * document file versions and document file attributes.
 */
namespace UniversalMigrator.Extract.PeltaVik;

/// <summary>
/// Each CSV gets its own Include_FullPath subtype, so the five path options stay distinct by type.
/// </summary>
public record Include_UserCsv_FullPath : UniversalMigrator.Agents.Include_FullPath;
public record Include_DocumentCategoryCsv_FullPath : UniversalMigrator.Agents.Include_FullPath;
public record Include_ClientMatterCsv_FullPath : UniversalMigrator.Agents.Include_FullPath;
public record Include_DocumentFileVersionCsv_FullPath : UniversalMigrator.Agents.Include_FullPath;
public record Include_DocumentFileAttributeCsv_FullPath : UniversalMigrator.Agents.Include_FullPath;



/// <summary>
/// Matching ActivateEngineOption subtypes, one per CSV, named for returning that file's column
/// headers.
/// </summary>
public record Return_UserCsv_ColumnHeaders : UniversalMigrator.Agents.ActivateEngineOption;
public record Return_DocumentCategoryCsv_ColumnHeaders : UniversalMigrator.Agents.ActivateEngineOption;
public record Return_ClientMatterCsv_ColumnHeaders : UniversalMigrator.Agents.ActivateEngineOption;
public record Return_DocumentFileVersionCsv_ColumnHeaders : UniversalMigrator.Agents.ActivateEngineOption;
public record Return_DocumentFileAttributeCsv_ColumnHeaders : UniversalMigrator.Agents.ActivateEngineOption;
