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
        // Both the file and its latest version must be included, or the object yields no record.
        var DocumentFileMissingValue = FalseAssert(Include_DocumentFile, nameof(ClassNode.File));
        if (DocumentFileMissingValue) { yield break; }
        var DocumentFileVersionLatestMissingValue = FalseAssert(Include_DocumentFileVersion_Latest, nameof(ClassNode.File), nameof(ClassInformation.Version), nameof(ClassVersionInformation.Latest));
        if (DocumentFileVersionLatestMissingValue) { yield break; }
        var User = new User
        {
            Identifier = "UNSECURED0",
        };
        // Every timestamp comes from LastModified and the ETag serves as the version id, since
        // only one version is known.
        var Latest = new Version
        {
            Archived = Input.LastModified,
            Created = Input.LastModified,
            Modified = Input.LastModified,
            Name = Input.Key,
            Id = Input.ETag,
            CreatedBy = User,
        };
        // A failed download is swallowed, so the document is still yielded, just without size or
        // history.
        if (((AgentOptionsFlag)Include_DocumentContent).IsEnabled())
        {
            try
            {
                using var File = await ApiClient.Document.DownloadAsync(Input.BucketName, Input.Key);
                var Info = new FileInfo(File.Path);
                Latest.Size = (ulong)Info.Length;
                var Content = new Content
                {
                    Identifier = ((Include_Value<string>)Include_DocumentContent).Value ?? File.Path,
                    Produced = File.Path,
                    Convention = ContentConvention.CachePath
                };
                Latest.History = new Version
                {
                    Name = "Original",
                    Id = "0",
                    Archived = Input.LastModified,
                    Created = Input.LastModified,
                    Modified = Input.LastModified,
                    Action = VersionAction.Created,
                    CreatedBy = User,
                    Size = (ulong)Info.Length,
                    Content = Content,
                };

            }
            catch { }
        }
        var Result = new Document_FileInfo
        {
            Created = Input.LastModified,
            Modified = Input.LastModified,
            Name = Input.Key,
            Key = Input.Key,
            Version = new Document_FileInfo_Version
            {
                Latest = Latest
            }
        };
        yield return Result;
    }

    protected override async IAsyncEnumerable<S3Object> GetItemsAsync(ApiClient ApiClient, CancellationToken Token)
    {
        var Scope = Authorization_Scope.TryGetValue();
        // A blank scope means no bucket name, so nothing is listed and only the error is logged.
        if (Scope.IsBlank())
        {
            AgentLogger.Error(StringTable.GetText18());
            yield break;
        }
        // With the scope-path option off, Prefix stays null and the whole bucket is listed.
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
            // The next request resumes from this page's continuation token; a missing IsTruncated
            // counts as the last page, which keeps a null flag from looping forever.
            Request.ContinuationToken = Response.NextContinuationToken;
            Done = !(Response.IsTruncated ?? false);
            // A page with no objects yields nothing, but listing continues until the response is
            // no longer truncated.
            foreach (var S3Object in Response.S3Objects.EmptyIfNull())
            {
                Item = S3Object; yield return Item;
            }

        } while (!Done);
        yield break;
    }
}
