/*
 * Lists the objects in the bucket named by the authorization scope, page by page, optionally
 * limited to a key prefix. Each object becomes a document file and its one version. GetItemsAsync
 * feeds S3Object items to ConvertItemAsync. That method can first download the object's content
 * into a cache path and then yields the two packets. The object key is the id for both packets.
 */
using Amazon.S3.Model;
using System.IO;
using TextTables;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.AmazonS3;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AmazonS3.Agents;

internal class DocumentFileAgent : Agent<S3Object, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
    public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }
    public required Authorization_Scope<string> Authorization_Scope { protected get; init; }
    public required Include_DocumentContent_ScopePath Include_DocumentContent_ScopePath { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(S3Object Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // Both packets depend on the file include and the latest-version include, so if either is
        // off the object yields nothing.
        if (!Include_DocumentFile.IsEnabled() || !Include_DocumentFileVersion_Latest.IsEnabled()) { yield break; }
        // The key is the object's path in the bucket: its folders become the document's folder.
        var KeyParts = Input.Key.SplitPath(StringSplitOptions.RemoveEmptyEntries);
        // For key "a/b/report.pdf" the parts are a, b and report.pdf, so FileName is report.pdf
        // and Extension is pdf. If no non-empty part remains, the whole key is used.
        var FileName = KeyParts.LastOrDefault() ?? Input.Key;
        var Extension = Path.GetExtension(FileName).TrimStart('.');
        // Stays empty unless the download succeeds, and the version packet then carries an empty
        // FromPath.
        var Content_Path = string.Empty;
        // A failed download is swallowed, so the document is still yielded, just without content.
        if (Include_DocumentContent.IsEnabled())
        {
            // The cache location is built from the folderized key plus the file name, joined under
            // the content include's path.
            var CachePath = Include_DocumentContent.JoinPath([.. DocumentContentPacket.FolderizeId(Input.Key), FileName]);
            var Comparer = new DocumentFileComparer
            {
                FullPath = CachePath,
                Size = Input.Size,
                Updated_At = Input.LastModified,
            };
            // Only a null result from AcquireAsync counts as success, and only then is the cache
            // path recorded.
            if (await Comparer.AcquireAsync(() => ApiClient.Document.DownloadAsync(Input.BucketName, Input.Key, InputContext.Token)).DefaultAwait() is null)
            {
                Content_Path = CachePath;
            }
        }
        yield return new Frame<DocumentFilePacket>
        {
            Original =
            {
                Id = Input.Key,
                Folder = { RelativePath = FolderNames.JoinFolderName(KeyParts.SkipLast(1)) },
                File =
                {
                    Name = Path.GetFileNameWithoutExtension(FileName),
                    Extension = Extension,
                },
                Created = { At = Input.LastModified },
                Updated = { At = Input.LastModified },
            },
        }.Create();
        // Only one version is known: every timestamp comes from LastModified and the ETag serves as
        // its reference code.
        yield return new Frame<DocumentFileVersionPacket>
        {
            Original =
            {
                Id = Input.Key,
                ReferenceCode = Input.ETag,
                DocumentFile = { Id = Input.Key },
                Content = { FromPath = Content_Path },
                Created = { At = Input.LastModified },
                Updated = { At = Input.LastModified },
                Meta = { ContentSize = Input.Size },
            },
        }.Create();
    }

    protected override async IAsyncEnumerable<S3Object> GetItemsAsync(ApiClient ApiClient, CancellationToken Token)
    {
        var Scope = Authorization_Scope.TryGetValue();
        // Without a bucket name nothing can be listed, so the error is logged and no items are
        // produced.
        if (Scope.IsBlank())
        {
            AgentLogger.Error(StringTable.GetText18());
            yield break;
        }
        // When the scope-path include is enabled, listing is limited to keys that start with its
        // value. Otherwise a null Prefix lists the whole bucket.
        var Prefix = ((AgentOptionsFlag)Include_DocumentContent_ScopePath).IsEnabled() ? Include_DocumentContent_ScopePath.Value : null;
        var Request = new ListObjectsV2Request
        {
            BucketName = Scope,
            Prefix = Prefix,
        };
        var Done = false;
        do
        {
            S3Object? Item = null;
            var Response = await ApiClient.Document.ListObjectsV2Async(Request, Token).DefaultAwait();
            // The continuation token is stored before the page's items are yielded, so the same
            // request object moves to the next page on each pass. A missing IsTruncated is treated
            // as the last page.
            Request.ContinuationToken = Response.NextContinuationToken;
            Done = !(Response.IsTruncated ?? false);
            foreach (var S3Object in Response.S3Objects.EmptyIfNull())
            {
                Item = S3Object; yield return Item;
            }

        } while (!Done);
        yield break;
    }
}
