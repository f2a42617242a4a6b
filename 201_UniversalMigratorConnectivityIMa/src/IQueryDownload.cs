/*
 * A query that, given a cancellation token, yields the raw HTTP response.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.IManageWork;
public interface IQueryDownload
{
    Task<HttpResponseMessage> InvokeAsync(CancellationToken Token);
}
