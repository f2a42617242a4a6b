/*
 * Completes the options record so that invoking it runs the extraction engine.
 */
using System.Collections.Generic;
using System.Threading;

using Framework;

using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Obvano;

public partial record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	/// <summary>
	/// Each call builds a new MigrationEngine with this record, logger and token.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
		=> new MigrationEngine().InvokeAsync(this, Logger, Token);
}
