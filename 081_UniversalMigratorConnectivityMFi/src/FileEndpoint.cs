/*
 * Downloads one file version from a vault over HTTP GET and returns its content as a temporary
 * file. The object-based overload pulls the ids out of the object and file records and delegates
 * to the id-based overload, which builds the path from object type, object id, version and file
 * id. The vault extension below adds the vault header before the request is sent.
 */
using System.IO;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.MFiles;

public class FileEndpoint : Endpoint
{
    /// <summary>
    /// Null object, version or file leaves the matching id null, and a null id interpolates as an
    /// empty path segment.
    /// </summary>
    public Task<TemporaryFile> DownloadAsync
    (
        string? VaultId,
        ObjectJson? Object,
        FileJson? File,
        CancellationToken Token = default
    )
        => DownloadAsync
        (
            VaultId,
            Object?.Version?.TypeId,
            Object?.Version?.Id,
            Object?.Version?.Version,
            File?.Id,
            Token
        );

    public async Task<TemporaryFile> DownloadAsync
    (
        string? VaultId,
        long? ObjectTypeId,
        long? ObjectId,
        long? ObjectVersionId,
        long? FileId,
        CancellationToken Token = default
    )
    {
        // The segment order type, id, version, file fixes which file is addressed, so the four ids
        // must not be swapped.
        var Url = Shard.AbsoluteUri($"/objects/{ObjectTypeId}/{ObjectId}/{ObjectVersionId}/files/{FileId}");

        var RequestMessageBuilder = Builder
            .HttpGet()
            .Uri(Url)
            .WithVault(VaultId);

        var Response = await GetResponseAsync(RequestMessageBuilder, Token).DefaultAwait();

        return await Response.ReadSuccessAsTemporaryFileAsync(Token).DefaultAwait();
    }
}

internal static class IHttpRequestMessageBuilderExtensions
{
    public static IHttpRequestMessageBuilder WithVault
    (
        this IHttpRequestMessageBuilder This,
        string? VaultId
    )
    {
        IHttpRequestMessageBuilder Builder = This;
        // The header is sent only for a non-blank vault id; otherwise the request carries no
        // X-Vault header.
        if (VaultId.IsNotBlank())
        {
            Builder = Builder.MessageHeaders
            (
                [("X-Vault",  VaultId)]
            );
        }
        return Builder;
    }
}
