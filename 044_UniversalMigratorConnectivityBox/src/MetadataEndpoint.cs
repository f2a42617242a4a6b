/*
 * Fetches the metadata instances attached to one file or one folder in a single unpaged call and
 * returns them as an immutable array.
 */
using System.Collections.Immutable;
using Box.Sdk.Gen.Managers;

namespace UniversalMigrator.Connectivity.Box;

public static class MetadataEndpoint
{
    public static async Task<ImmutableArray<global::Box.Sdk.Gen.Schemas.Metadata>?> GetMetadataAsync(
        this IFileMetadataManager This,
        string Id,
        CancellationToken Token = default)
    {
        var resp = await This.GetFileMetadataAsync(
            Id,
            cancellationToken: Token
        );

        // The parentheses make EmptyIfNull receive the null itself when resp is null, unlike the
        // unparenthesised chains in the walkers.
        return (resp?.Entries).EmptyIfNull().ToImmutableArray();
    }
    
    public static async Task<ImmutableArray<global::Box.Sdk.Gen.Schemas.Metadata>?> GetMetadataAsync(
        this IFolderMetadataManager This,
        string Id,
        CancellationToken Token = default)
    {
        var resp = await This.GetFolderMetadataAsync(
            Id,
            cancellationToken: Token
        );

        return (resp?.Entries).EmptyIfNull().ToImmutableArray();
    }
}
