/*
 * Throttles the document register endpoint. The unfiltered list, the per-matter list and the
 * lookup of one entry each hand AccountingEndpointThrottle's InvokeAsync a lambda that calls the
 * wrapped IDocumentRegisterEndpoint.
 */
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.DocumentRegister;
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class DocumentRegisterEndpointThrottle(IDocumentRegisterEndpoint Base)
    : AccountingEndpointThrottle<IDocumentRegisterEndpoint>(Base), IDocumentRegisterEndpoint
{
    public Task<ImmutableArray<DocumentRegisterSearchJson>?> ListAsync(CancellationToken Token = default)
    {
        return InvokeAsync(() => Base.ListAsync(Token));
    }

    /// <summary>
    /// This overload is chosen when a matter id is given, and it calls the wrapped endpoint's
    /// matching overload rather than the parameterless list.
    /// </summary>
    public Task<ImmutableArray<DocumentRegisterSearchJson>?> ListAsync(string MatterId, CancellationToken Token = default)
    {
        return InvokeAsync(() => Base.ListAsync(MatterId, Token));
    }

    public Task<DocumentRegisterGetJson> GetAsync(string Id, CancellationToken Token = default)
    {
        return InvokeAsync(() => Base.GetAsync(Id, Token));
    }
}
