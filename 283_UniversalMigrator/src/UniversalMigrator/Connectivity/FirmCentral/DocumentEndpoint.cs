/*
 * Lists document versions and downloads a document or one version of it from the matters service,
 * for a container that is a matter or a client. Each method sends a request only when its ids are
 * not blank and the container type is set; otherwise it returns an empty array or the default
 * file. Both downloads add matter headers to a GET request, send it, and read the response into a
 * temporary file. Any exception during a download is passed to Ignore rather than thrown.
 */
using System.Collections.Immutable;
using System.Net.Http;
using UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;
using UniversalMigrator.Connectivity.FirmCentral.Document.Versions;

namespace UniversalMigrator.Connectivity.FirmCentral;

public class DocumentEndpoint : Endpoint
{
  public async Task<ImmutableArray<VersionJson>> ListVersionsAsync(string ContainerId,
    ContentFolderType? ContainerType, string DocumentId, CancellationToken Token = default)
  {
    // The nullable wrapper lets a skipped request or a null response body both fall through to the
    // empty-array fallback on return, instead of yielding an uninitialized ImmutableArray.
    var ret = default(ImmutableArray<VersionJson>?);
    if (ContainerId.IsNotBlank() && ContainerType is not null && DocumentId.IsNotBlank())
    {
      // Only Matter maps to "matters", and any other set type maps to "clients". For example,
      // Matter with container "42" and document "7" gives
      // "matters/42/documents/7/versions/matters".
      var tmpTypeFragment = ContainerType == ContentFolderType.Matter ? "matters" : "clients";
      var tmpUri = $"matters/{ContainerId}/documents/{DocumentId}/versions/{tmpTypeFragment}";
      ret = await ApiClient.GetJsonFromMattersAsync<ImmutableArray<VersionJson>?>(tmpUri, Token).DefaultAwait();
    }

    return ret ?? [];
  }

  public async Task<TemporaryFile?> DownloadAsync(string ContainerId, ContentFolderType? ContainerType,
    string DocumentId, CancellationToken Token = default)
  {
    var ret = default(TemporaryFile);
    if (ContainerId.IsNotBlank() && ContainerType is not null && DocumentId.IsNotBlank())
    {
      try
      {
        var tmpMatterHeaders = await ApiClient.CreateMatterHeadersAsync().DefaultAwait();
        var tmpDictionary = new Dictionary<string, string>
          { ["document_id"] = DocumentId, ["container_id"] = ContainerId, ["container_type"] = $"{ContainerType}" };
        var tmpUri = ApiClient.AbsoluteUri("matters/documents/download");
        var tmpRequestMessage = ApiClient.HttpRequestBuilder.HttpGet().Uri(tmpUri).FormContent(tmpDictionary)
          .MessageHeaders(tmpMatterHeaders);
        var tmpResponse = await ApiClient.DefaultHttpClient.SendAsync(tmpRequestMessage, Token).DefaultAwait();
        ret = await tmpResponse.ReadSuccessAsTemporaryFileAsync(Token).DefaultAwait();
      }
      catch (Exception ex)
      {
        // Cancellation is caught here as well, so a cancelled or failed download returns the
        // default file instead of throwing.
        ex.Ignore();
      }
    }

    return ret;
  }

  public async Task<TemporaryFile?> DownloadVersionAsync(string ContainerId, ContentFolderType? ContainerType,
    string DocumentId, string VersionId, CancellationToken Token = default)
  {
    var ret = default(TemporaryFile);
    if (ContainerId.IsNotBlank() && DocumentId.IsNotBlank() && VersionId.IsNotBlank() && ContainerType is not null)
    {
      try
      {
        const string matter = "matters";
        const string client = "clients-general-matter";
        // Non-matter containers use "clients-general-matter" here, not the "clients" used when
        // listing versions.
        var containerType = ContainerType == ContentFolderType.Matter ? matter : client;
        var Uri = ApiClient.AbsoluteUri($"matters/{ContainerId}/documents/{DocumentId}/versions/{VersionId}?isDownload=true&type={containerType}");
        var tmpMatterHeaders = await ApiClient.CreateMatterHeadersAsync().DefaultAwait();
        var RequestMessage = ApiClient.HttpRequestBuilder.HttpGet().Uri(Uri).MessageHeaders(tmpMatterHeaders);
        var Response = await ApiClient.NoRetryHttpClient.SendAsync(RequestMessage, Token).DefaultAwait();
        ret = await Response.ReadSuccessAsTemporaryFileAsync(Token).DefaultAwait();
      }
      catch (Exception ex)
      {
        ex.Ignore();
      }
    }

    return ret;
  }
}
