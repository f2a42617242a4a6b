/*
 * Streams document file summaries and document folders from a library by paging an endpoint, and
 * exposes each query record as an async sequence. The two window queries pass their criteria, page
 * size and thread count to a WindowQueryHelper. That helper's page callback sends its per-page
 * criteria to the endpoint, together with the record's CustomerId and Library. The cursor query
 * instead walks pages one after another with a LinearCursorWalker, which reads each response's
 * cursor to reach the next page. Items are yielded in the order the helper or walker produces
 * them.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;

namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
/// The record holds only settings, and each GetAsyncEnumerator call builds a new helper, so every
/// enumeration runs a fresh windowed query for file summaries.
/// </summary>
public record DocumentFileWindowQuery2 : ConcurrentLibraryListQuery<DocumentFileEndpoint>, IQueryList<DocumentFileSummaryJson>
{
  /// <summary>
  /// Hides the base member of the same name with an ArgRequest. It defaults to ArgRequests.Empty,
  /// so an unset query still hands the helper a value.
  /// </summary>
  public new ArgRequest Criteria { get; init; } = ArgRequests.Empty;

  public async IAsyncEnumerator<DocumentFileSummaryJson> GetAsyncEnumerator(CancellationToken cancellationToken = default)
  {
    // The callback receives the helper's per-page criteria, not Criteria itself, and always
    // queries the same customer and library.
    WindowQueryHelper<DocumentFileSummaryJson> liRole = new()
                                                        {
                                                          Criteria = Criteria,
                                                          PageSize = PageSize,
                                                          Threads = Threads,
                                                          GetPageAsync = (NewCriteria, Token) => Endpoint.GetPageAsync(CustomerId,
                                                                                                                       Library,
                                                                                                                       NewCriteria,
                                                                                                                       Token)
                                                        };

    // Re-yields each item from the helper, so the record itself can be consumed with await
    // foreach.
    await foreach (DocumentFileSummaryJson item in liRole.DefaultAwait())
      yield return item;
  }
}

/// <summary>
/// Uses the same windowed paging as the file query, but reads folders from a
/// DocumentFolderEndpoint.
/// </summary>
public record DocumentFolderWindowQuery2 : ConcurrentLibraryListQuery<DocumentFolderEndpoint>, IQueryList<DocumentFolderJson>
{
  public new ArgRequest Criteria { get; init; } = ArgRequests.Empty;

  public async IAsyncEnumerator<DocumentFolderJson> GetAsyncEnumerator(CancellationToken cancellationToken = default)
  {
    WindowQueryHelper<DocumentFolderJson> liRole = new()
                                                   {
                                                     Criteria = Criteria,
                                                     PageSize = PageSize,
                                                     Threads = Threads,
                                                     GetPageAsync = (NewCriteria, Token) => Endpoint.GetPageAsync(CustomerId,
                                                                                                                  Library,
                                                                                                                  NewCriteria,
                                                                                                                  Token)
                                                   };

    await foreach (DocumentFolderJson item in liRole.DefaultAwait())
      yield return item;
  }
}

/// <summary>
/// Pages folders one after another by cursor rather than by windows, so this query takes no thread
/// count.
/// </summary>
public record DocumentFolderCursorQuery : LibraryListQuery<DocumentFolderEndpoint>, IQueryList<DocumentFolderJson>
{
  public new ArgRequest Criteria { get; init; } = ArgRequests.Empty;

  public IAsyncEnumerator<DocumentFolderJson> GetAsyncEnumerator(CancellationToken cancellationToken = default)
  {
    // The walker supplies each request's Page cursor, PageSize and Token. The callback returns the
    // cursor for the following page as Next.
    LinearCursorWalker<string, DocumentFolderJson> liRole = new()
                                                            {
                                                              PageSize = PageSize,
                                                              GetPageAsync = async (request) =>
                                                                             {
                                                                               // Merges the cursor position and page size with the
                                                                               // record's Criteria into one request. For example, a
                                                                               // PageSize of 100 takes 100 folders from the given
                                                                               // cursor.
                                                                               ArgRequest liRole = ArgRequests.Aggregate(ArgRequests.PageViaCursor(request.Page),
                                                                                                                         ArgRequests.Take(request.PageSize),
                                                                                                                         Criteria);

                                                                               var response = await Endpoint.GetPageAsync(CustomerId,
                                                                                                                          Library,
                                                                                                                          liRole,
                                                                                                                          request.Token)
                                                                                                            .DefaultAwait();

                                                                               // A null response yields null Next and null Values
                                                                               // instead of throwing, so the walker decides how to
                                                                               // treat a missing page.
                                                                               return new GetCursorResponse<string, DocumentFolderJson>
                                                                                 {
                                                                                   Next = response?.Cursor,
                                                                                   Values = response?.Data
                                                                                 };
                                                                             }
                                                            };

    // AsItems flattens the pages into single folders. The same token goes to both the sequence and
    // its enumerator.
    return liRole.AsItems(cancellationToken)
                 .GetAsyncEnumerator(cancellationToken);
  }
}
