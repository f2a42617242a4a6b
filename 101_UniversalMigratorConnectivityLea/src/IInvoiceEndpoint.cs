/*
 * Declares fetching one invoice's detail by id, and searching invoices by paid status within a
 * date range.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Invoices;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IInvoiceEndpoint : IApiEndpoint
{
    Task<InvoiceDetailJson> GetAsync(
        string InvoiceId,
        CancellationToken Token = default
    );

    /// <summary>
    /// Both dates are nullable, so either bound may be left open; Token has no default and must be
    /// passed.
    /// </summary>
    Task<ImmutableArray<InvoiceJson>?> SearchAsync(
        bool FullyPaid,
        DateTimeOffset? FromDate,
        DateTimeOffset? TillDate,
        CancellationToken Token
    );
}
