/*
 * Settings record for a results run; InvokeAsync passes this record, the logger and the token to a
 * fresh MigrationResultsEngine.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Framework;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.Pelvato;

public record MigrationResultsEngineOptions : MigrationEngineOptionsBase
{
    /// <summary>
    /// Defaults to the same pooled string that Target_Path uses.
    /// </summary>
    public string Original_Folder { get; init; } = Localization.StringPool.GetString2();

    protected override Type EqualityContract => typeof(MigrationResultsEngineOptions);
    public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
        => new MigrationResultsEngine().InvokeAsync(this, Logger, Token);
}
