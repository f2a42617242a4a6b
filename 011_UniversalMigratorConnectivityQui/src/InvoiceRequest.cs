/*
 * Builds request content as an ExpandoObject holding the optional SyncToken under JsonBaseSchema's
 * key, for requests typed to return InvoiceJson.
 */
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record InvoiceRequest : RequestBase, IRequest<InvoiceJson>
{
    public Optional<string> SyncToken { get; init; } = default;

    protected override object GetNextContent() => new ExpandoObject()
        .AddProperty(SyncToken, JsonBaseSchema.SyncToken);
}
