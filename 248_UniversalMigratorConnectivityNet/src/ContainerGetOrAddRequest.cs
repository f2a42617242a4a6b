using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// Request to find a folder by path under a parent, creating it when absent; the debugger display
/// shows the parent id and the path joined with backslashes.
/// </summary>
public record ContainerGetOrAddRequest : DisplayRecord
{
    public required String ParentEnvId { get; init; }

    public required ImmutableArray< String > Path { get; init; }      // Only supports equal parts... no nested paths.

    public Boolean? SanitizeName { get; init; }     // Default: true, request controller sanitizes folder name

    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder )
        .Id.Add( this.ParentEnvId )
        .Data.Add( this.Path.JoinPathWindows() )
    ;
}
