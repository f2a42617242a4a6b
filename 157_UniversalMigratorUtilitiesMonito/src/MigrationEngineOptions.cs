using Framework;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Utilities.Monitor.RestoreProgress;

/// <summary>
/// Options of the restore progress monitor: the project database an injection is writing from.
/// </summary>
public record MigrationEngineOptions : InjectorEngineOptionsBase
{
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
