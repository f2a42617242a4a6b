/*
 * Downloads a file, optionally at one revision, into a temporary file from the shard's content
 * host. The path and revision go as JSON in the Dropbox-API-Arg header, not in a body.
 */
using System.Collections.Generic;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.DropBox;

public class BlobEndpoint : Endpoint
{
    public async Task<TemporaryFile?> DownloadAsync(string Path, string Rev, CancellationToken Token = default)
    {
        TemporaryFile? ret = null;
        var fragment = Fragments.Files_Download;
        var uri = ContentUri(fragment);
        var arg = new Dictionary<string, object>
        {
            [FieldNames.Path] = Path
        };
        // A blank revision is left out of the header argument entirely.
        if (Rev.IsNotBlank())
        {
            arg[FieldNames.Rev] = Rev;
        }
        var argument = ConfiguredJsonSerializers.Header.Serialize(arg);
        var message = ApiClient.MessageBuilder.Uri(uri).MessageHeaders(ApiArgHeader, argument);
        var response = await ApiClient.SendAsync(ApiClient.DefaultSender, message, Token: Token).DefaultAwait();
        ret = await response.ReadSuccessAsTemporaryFileAsync(Token: Token).DefaultAwait();

        return ret;
    }
}
