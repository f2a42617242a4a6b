/*
 * Wraps invoice detail lookups and invoice searches so that both go through
 * AccountingEndpointThrottle's InvokeAsync as lambdas over the wrapped IInvoiceEndpoint.
 */
using System;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Invoices;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class InvoiceEndpointThrottle(IInvoiceEndpoint Base)
    : AccountingEndpointThrottle<IInvoiceEndpoint>(Base), IInvoiceEndpoint
{
    public Task<InvoiceDetailJson> GetAsync(string InvoiceId, CancellationToken Token = default)
    {
        return InvokeAsync(()
            => Base.GetAsync(InvoiceId, Token));
    }

    /// <summary>
    /// FromDate and TillDate are nullable and pass through as they are, null included. Token has no
    /// default, so every caller supplies one.
    /// </summary>
    public Task<ImmutableArray<InvoiceJson>?> SearchAsync(
        bool FullyPaid, DateTimeOffset? FromDate, DateTimeOffset? TillDate, CancellationToken Token)
    {
        return InvokeAsync(()
            => Base.SearchAsync(FullyPaid, FromDate, TillDate, Token));
    }
}
