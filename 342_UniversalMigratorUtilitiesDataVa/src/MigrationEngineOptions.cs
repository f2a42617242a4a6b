using Framework;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Utilities.DataValidation;

/// <summary>
/// Options of the data validation: the project database whose data is audited.
/// </summary>
public record MigrationEngineOptions : InjectorEngineOptionsBase
{
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
