/*
 * Lists the organization's drives through the Graph client and yields exactly one result object
 * that carries either the drive array or the caught exception, so callers read an outcome rather
 * than handle a throw.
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

internal class Return_Drives_FromOrganization_Agent : Return_Agent<Return_Drives_FromOrganization>
{
    protected override async IAsyncEnumerable<object> InvokeInternalAsync(ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
    {
        // Both start null; C# forbids yield return inside a try that has a catch, so the outcome
        // is captured here and yielded after the block.
        ImmutableArray<Drive>? Success = null;
        Exception? Error = null;
        try
        {
            var Items = await ApiClient.Client.Drives.ListAsync(Token).ToListAsync(Token).DefaultAwait();
            Success = Items.ToImmutableArray();
        }
        catch (Exception ex)
        {
            Error = ex;
        }
        yield return new Return_Drives_FromOrganization_Results
        {
            Success = Success,
            Error = Error,
        };
    }
}
