using Framework;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Utilities.LinkValidation;

/// <summary>
/// Options of the link validation: the project database whose links are checked.
/// </summary>
public record MigrationEngineOptions : InjectorEngineOptionsBase
{
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
