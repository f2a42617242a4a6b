using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.EDocs;

/// <summary>
/// The source database comes in Target_Database; each Include_* section switches on what its
/// agents write.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	public Include_DocumentFile Include_DocumentFile { get; init; } = new();
	public Include_DocumentFileNote Include_DocumentFileNote { get; init; } = new();
	public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; } = new();
	public Include_DocumentFileVersionNote Include_DocumentFileVersionNote { get; init; } = new();
	public Include_DocumentFolder Include_DocumentFolder { get; init; } = new();
	public Include_DocumentFolderNote Include_DocumentFolderNote { get; init; } = new();
	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; } = new();

	/// <summary>
	/// Each call starts a fresh engine over these options.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
