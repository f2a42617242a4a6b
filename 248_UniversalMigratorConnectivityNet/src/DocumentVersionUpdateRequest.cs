/*
 * Request to change one version's metadata: Version is required, while blank name, description or
 * extension are left out of the update.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;


public record DocumentVersionUpdateRequest : EnvRequest {

    public required long Version { get; init; }
    public string? Version_Name { get; init; }
    public string? Version_Description { get; init; }

    public string? Extension { get; init; }


    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) {
        return base.GetDebuggerDisplayBuilder( Builder );
    }

}
