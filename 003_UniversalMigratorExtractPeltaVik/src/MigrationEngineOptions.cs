/*
 * Holds the option values the engine reads for this extract, in four groups: column-header
 * results, entity includes, CSV full paths and CSV configurations. InvokeAsync hands this record,
 * together with the logger and token, to a new MigrationEngine and returns that engine's result
 * stream.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeltaVik.Agents;
using Framework;
using UniversalMigrator.Engine;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.PeltaVik;

/// <summary>
/// Include_Contact is also listed here as dynamically included, besides its property below.
/// </summary>
[DynamicallyIncludes<Include_Contact>]
public record MigrationEngineOptions
    : ExtractorEngineOptionsBase
{
    /// <summary>
    /// These header results share their types with the Return parameters of the column-header
    /// agents.
    /// </summary>
    public Return_UserCsv_ColumnHeaders Return_UserCsv_ColumnHeaders { get; init; }

    public Return_DocumentCategoryCsv_ColumnHeaders Return_DocumentCategoryCsv_ColumnHeaders { get; init; }

    public Return_ClientMatterCsv_ColumnHeaders Return_ClientMatterCsv_ColumnHeaders { get; init; }

    public Return_DocumentFileVersionCsv_ColumnHeaders Return_DocumentFileVersionCsv_ColumnHeaders { get; init; }

    public Return_DocumentFileAttributeCsv_ColumnHeaders Return_DocumentFileAttributeCsv_ColumnHeaders { get; init; }

    /// <summary>
    /// Each of these includes selects one kind of entity for the extract.
    /// </summary>
    public Include_User Include_User { get; init; }

    public Include_DocumentCategory Include_DocumentCategory { get; init; }

    public Include_Contact Include_Contact { get; init; }

    public Include_Matter Include_Matter { get; init; }

    public Include_PracticeArea Include_PracticeArea { get; init; }

    public Include_DocumentFile Include_DocumentFile { get; init; }

    public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }

    public Include_DocumentFileVersionNote Include_DocumentFileVersionNote { get; init; }




    /// <summary>
    /// These paths are the same Include types that the header agents and dynamic CSV caches read to
    /// find their files.
    /// </summary>
    public Include_UserCsv_FullPath Include_UserCsv_FullPath { get; init; }

    public Include_DocumentCategoryCsv_FullPath Include_DocumentCategoryCsv_FullPath { get; init; }

    public Include_ClientMatterCsv_FullPath Include_ClientMatterCsv_FullPath { get; init; }

    public Include_DocumentFileVersionCsv_FullPath Include_DocumentFileVersionCsv_FullPath { get; init; }

    public Include_DocumentFileAttributeCsv_FullPath Include_DocumentFileAttributeCsv_FullPath { get; init; }




    /// <summary>
    /// Each configuration is wrapped in Include_Value, so it may be unset. The parsed caches fall
    /// back to a null parser when it is.
    /// </summary>
    public Include_Value<UserCsvConfiguration> Include_UserCsv_Config { get; init; }

    public Include_Value<DocumentCategoryCsvConfiguration> Include_DocumentCategoryCsv_Config { get; init; }

    public Include_Value<ClientMatterCsvConfiguration> Include_ClientMatterCsv_Config { get; init; }

    public Include_Value<DocumentFileVersionCsvConfiguration> Include_DocumentFileVersionCsv_Config { get; init; }

    public Include_Value<DocumentFileAttributeCsvConfiguration> Include_DocumentFileAttributeCsv_Config { get; init; }

    /// <summary>
    /// Each call constructs a fresh MigrationEngine, so no engine state carries over between
    /// invocations.
    /// </summary>
    public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) =>
        new MigrationEngine().InvokeAsync(this, Logger, Token);
}
