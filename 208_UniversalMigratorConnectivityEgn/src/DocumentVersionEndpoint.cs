/*
 * Reads the versions of the file named by ParentId, which must be set when the endpoint is
 * created, from a per-file versions path. Page reads and single-item reads both pass through
 * Customize, which rewrites each version so that Id comes from EntryId through Coalesce and
 * ParentId comes from GroupId.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Egnyte;

public class DocumentVersionEndpoint : PageEndpoint<string, DocumentVersionJson>
{
    public required string ParentId { get; init; }

    protected string Endpoint() => $"/api/v2/files/{ParentId}/versions";

    protected ImmutableArray<DocumentVersionJson>? Customize(ImmutableArray<DocumentVersionJson>? Input)
    {
        // A missing page stays null instead of becoming an empty array.
        if (Input is { } Array)
        {
            // Wraps the array built by ToArray without copying it again; no other reference to
            // that array exists.
            return ImmutableCollectionsMarshal.AsImmutableArray(Array.Select(Customize).ToArray());
        }
        return null;
    }
    
    protected DocumentVersionJson? Customize(DocumentVersionJson? Input)
    {
        return Input is not null ? Input with { Id = Input.EntryId.Coalesce(), ParentId = Input.GroupId } : null;
    }

    protected override async Task<ImmutableArray<DocumentVersionJson>?> GetPageInternalAsync(FilterRequest Request, CancellationToken Token)
    {
        var Array = await GetResultArrayAsync<DocumentVersionJson>(Endpoint(), Request, Token)
            .DefaultAwait();
        return Customize(Array);
    }

    
    protected override async Task<DocumentVersionJson?> GetInternalAsync(string Id, CancellationToken Token)
    {
        var Item = await GetItemAsync<DocumentVersionJson>($"{Endpoint()}/{Id}", null, Token)
                .DefaultAwait();
        return Customize(Item);
    }
}
