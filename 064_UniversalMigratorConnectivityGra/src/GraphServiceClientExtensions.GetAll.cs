/*
 * Three extension methods stream every drive from a Microsoft Graph drives collection as an async
 * sequence, following OData paging. Each method sends the first request through InvokeAsync,
 * yields that page's drives, then requests the OdataNextLink URL of each response until the link
 * is blank. Pages are fetched lazily, so the next request is sent only when the consumer
 * enumerates past the current page's drives.
 */
using Microsoft.Graph;
using Microsoft.Graph.Models;

namespace UniversalMigrator.Connectivity.Graph;

public static partial class GraphServiceClientExtensions
{
    /// <summary>
    /// Covers the top-level drives collection; Token is handed to InvokeAsync for every page
    /// request.
    /// </summary>
    public static async IAsyncEnumerable<Drive> GetAll(this Microsoft.Graph.Drives.DrivesRequestBuilder This,
        CancellationToken Token = default)
    {
        // The lambda takes the token InvokeAsync supplies rather than capturing Token directly.
        var driveCollectionResponse = await InvokeAsync<DriveCollectionResponse>(t => This.GetAsync(cancellationToken: t),
            Token).DefaultAwait();

        foreach (var drive in (driveCollectionResponse?.Value).EmptyIfNull())
            yield return drive;

        // A null response leaves Next null, so the paging loop runs only if a non-blank link came
        // back.
        var Next = driveCollectionResponse?.OdataNextLink;

        while (Next.IsNotBlank())
        {
            // WithUrl retargets the same builder at the absolute next-page URL returned by the
            // service.
            driveCollectionResponse = await InvokeAsync<DriveCollectionResponse>(t => This.WithUrl(Next)
                .GetAsync(cancellationToken: t), Token).DefaultAwait();

            foreach (var drive in (driveCollectionResponse?.Value).EmptyIfNull())
                yield return drive;

            // A blank or missing link on the last page ends the loop.
            Next = driveCollectionResponse?.OdataNextLink;
        }
    }

    /// <summary>
    /// Same paging as above, for a group's drives collection.
    /// </summary>
    public static async IAsyncEnumerable<Drive> GetAll(this Microsoft.Graph.Groups.Item.Drives.DrivesRequestBuilder This,
        CancellationToken Token = default)
    {
        var driveCollectionResponse = await InvokeAsync<DriveCollectionResponse>(t => This.GetAsync(cancellationToken: t),
            Token).DefaultAwait();

        foreach (var drive in (driveCollectionResponse?.Value).EmptyIfNull())
            yield return drive;

        var Next = driveCollectionResponse?.OdataNextLink;

        while (Next.IsNotBlank())
        {
            driveCollectionResponse = await InvokeAsync<DriveCollectionResponse>(t => This.WithUrl(Next)
                .GetAsync(cancellationToken: t), Token).DefaultAwait();

            foreach (var drive in (driveCollectionResponse?.Value).EmptyIfNull())
                yield return drive;

            Next = driveCollectionResponse?.OdataNextLink;
        }
    }

    /// <summary>
    /// Same paging as above, for the signed-in user's drives collection.
    /// </summary>
    public static async IAsyncEnumerable<Drive> GetAll(this Microsoft.Graph.Me.Drives.DrivesRequestBuilder This,
        CancellationToken Token = default)
    {
        var driveCollectionResponse = await InvokeAsync<DriveCollectionResponse>(t => This.GetAsync(cancellationToken: t),
            Token).DefaultAwait();

        foreach (var drive in (driveCollectionResponse?.Value).EmptyIfNull())
            yield return drive;

        var Next = driveCollectionResponse?.OdataNextLink;

        while (Next.IsNotBlank())
        {
            driveCollectionResponse = await InvokeAsync<DriveCollectionResponse>(t => This.WithUrl(Next)
                .GetAsync(cancellationToken: t), Token).DefaultAwait();

            foreach (var drive in (driveCollectionResponse?.Value).EmptyIfNull())
                yield return drive;

            Next = driveCollectionResponse?.OdataNextLink;
        }
    }
}
