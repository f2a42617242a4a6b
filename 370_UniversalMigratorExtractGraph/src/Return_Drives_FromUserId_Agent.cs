/*
 * Lists the drives of one user, whose id comes from the filter, through the Graph client and
 * yields a single result holding either the drive array or the caught exception.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using UniversalMigrator.Common.Graph;
using UniversalMigrator.Connectivity.Graph;
using Microsoft.Graph.Drives.Item.Root.Content;
using Microsoft.Graph.Models;
using Microsoft.Kiota.Abstractions;
using SerializationWriter = Microsoft.Kiota.Abstractions.Serialization.ISerializationWriter;
using ParseNode = Microsoft.Kiota.Abstractions.Serialization.IParseNode;
using System.Security.Cryptography;
namespace UniversalMigrator.Extract.Graph;

internal class Return_Drives_FromUserId_Agent : Return_Agent<Return_Drives_FromUserId>
{
    /// <summary>
    /// Supplies the user id; it must be set at initialization and is readable only by this class
    /// and its subclasses.
    /// </summary>
    public required Return_Drives_FromUserId_Filter Filter { protected get; init; }

    protected override async IAsyncEnumerable<object> InvokeInternalAsync(ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
    {
        ImmutableArray<Drive>? Success = null;
        Exception? Error = null;
        try
        {
            var Path_UserId = Filter.TryGetValue();
            // A null or blank id skips the request, so the yielded result then has both Success
            // and Error null.
            if (Path_UserId is not null && Path_UserId.IsNotBlank())
            {
                var Items = await ApiClient.Client.Users[Path_UserId].Drives.ListAsync(Token).ToListAsync(Token).DefaultAwait();
                Success = Items.ToImmutableArray();
            }
        }
        catch (Exception ex)
        {
            // Every exception, cancellation included, is stored instead of rethrown.
            Error = ex;
        }
        yield return new Return_Drives_FromUserId_Results
        {
            Success = Success,
            Error = Error,
        };
    }
}
