/*
 * Options for a folder extraction. Each InvokeAsync call hands them to a new MigrationEngine,
 * whose results stream as the caller enumerates them.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Folder;

public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	public Include_DocumentContent_RootPath Include_DocumentContent_RootPath { get; init; }

	/// <summary>
	/// Defaults to TreeExtractors.Empty rather than null.
	/// </summary>
	public TreeExtractor TreeExtractor { get; init; } = TreeExtractors.Empty;

	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
