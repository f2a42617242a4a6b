using Framework;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Utilities.Monitor.BackupProgress;

/// <summary>
/// Options of the backup progress monitor: the project database an extraction is filling.
/// </summary>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
