using System.Collections.Immutable;

using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.TransactionSearch;

/// <summary>
/// Represents an office account.
/// </summary>
public record OfficeJson : JsonRecord
{
    /// <summary>
    /// Gets the invoices.
    /// </summary>
    public ImmutableList<InvoiceJson> Invoices { get; init; } = [];
}
