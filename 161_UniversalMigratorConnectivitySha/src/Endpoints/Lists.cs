/*
 * Endpoints that enumerate a site's lists, one list's content types and fields, and the files in a
 * folder. Each builds a REST path relative to the site with AbsoluteUri or AbsoluteUriBuilder and
 * hands it, with the cancellation token, to the inherited ListInternalAsync overload that takes a
 * URI.
 */
using System.Threading;

namespace UniversalMigrator.Connectivity.Sharepoint.Endpoints;

using Connectors;
using System.Collections.Generic;

public class ListContentTypeEndpoint : Endpoint<ListContentTypeJson>
{
  public required string ListId { get; init; }
  protected override IAsyncEnumerable<T> ListInternalAsync<T>(CancellationToken Token)
  {
    // ListId is inserted into the guid'...' literal without escaping, so it must already be a bare
    // GUID string.
    var Uri = AbsoluteUri($"web/lists(guid'{ListId}')/contentTypes");
    return ListInternalAsync<T>(Uri, Token);
  }
}

public class ListEndpoint : Endpoint<ListJson>
{
  protected override IAsyncEnumerable<T> ListInternalAsync<T>(CancellationToken Token)
  {
    var Uri = AbsoluteUri($"web/lists");
    return ListInternalAsync<T>(Uri, Token);
  }
}

public class ListFieldDefinitionEndpoint : Endpoint<ListFieldDefinitionJson>
{
  public required string ListId { get; init; }
  protected override IAsyncEnumerable<T> ListInternalAsync<T>(CancellationToken Token)
  {
    var Uri = AbsoluteUri($"web/lists(guid'{ListId}')/fields");
    return ListInternalAsync<T>(Uri, Token);
  }
}

public class ListItemEndpoint : Endpoint<ListItemJson>
{
  public required string Path { get; init; }
  public required string Select { get; init; }
  public required string Expand { get; init; }
  protected override IAsyncEnumerable<T> ListInternalAsync<T>(CancellationToken Token)
  {
    // Single quotes in Path are doubled so the path stays inside the quoted literal, e.g. a/O'Neil
    // becomes 'a/O''Neil'. A null Path interpolates as an empty string. Select and Expand are
    // passed through unchanged as the $select and $expand query values.
    var Uri = AbsoluteUriBuilder($"web/getfolderbyserverrelativeurl('{Path?.Replace("'", "''")}')/files")
      .WithParameter
      (
        ("$select", $"{Select}"),
        ("$expand", $"{Expand}")
      )
      . ToUriString();
    return ListInternalAsync<T>(Uri, Token);
  }
}
