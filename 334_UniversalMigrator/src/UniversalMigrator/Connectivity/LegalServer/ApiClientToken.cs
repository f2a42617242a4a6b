/*
 * Base for credentials that can stamp authorization onto an outgoing HTTP request.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

public abstract record ApiClientToken : DisplayRecord
{
    public abstract Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token);
}
