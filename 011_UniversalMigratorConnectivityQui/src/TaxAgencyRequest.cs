/*
 * Builds the body of a tax agency request. GetNextContent copies each Optional field into an
 * ExpandoObject under the same JSON names that TaxAgencyJson reads, and IRequest<TaxAgencyJson>
 * names the record this request pairs with.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record TaxAgencyRequest : RequestBase, IRequest<TaxAgencyJson>
{
    public required Optional<string> SyncToken { get; init; }

    public required Optional<string> Name { get; init; }

    public required Optional<bool> Tax_IsTrackedOnSales { get; init; }

    public required Optional<bool> Tax_IsTrackedOnPurchases { get; init; }

    public required Optional<string?> Tax_RegistrationNumber { get; init; }

    /// <summary>
    /// The calls chain, so each AddProperty returns the object that the next call extends.
    /// </summary>
    protected override object GetNextContent()
        => new ExpandoObject()
            .AddProperty(SyncToken, "SyncToken")
            .AddProperty(Name, "DisplayName")
            .AddProperty(Tax_IsTrackedOnSales, "TaxTrackedOnSales")
            .AddProperty(Tax_IsTrackedOnPurchases, "TaxTrackedOnPurchases")
            .AddProperty(Tax_RegistrationNumber, "TaxRegistrationNumber");
}
