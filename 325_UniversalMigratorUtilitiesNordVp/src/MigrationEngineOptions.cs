/*
 * Options record holding the rotation and server-selection settings. InvokeAsync runs a new
 * MigrationEngine with these options, the logger and the token.
 */
using Framework;
using UniversalMigrator.Engine;


namespace UniversalMigrator.Utilities.NordVpn;

public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
    public Rotate_Ip_Addresses Rotate_Ip_Addresses { get; init; }
    public Select_Server_Names Select_Server_Names { get; init; }

    public override IAsyncEnumerable<Object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);

}
