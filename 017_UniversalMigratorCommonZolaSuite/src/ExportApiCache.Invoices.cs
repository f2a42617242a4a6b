/*
 * Builds two lookups from exported invoice data. The first pairs each invoice item that a subclass
 * selects with its invoice and uses the item's related service entry id as the id. The second
 * reads invoice ids from a cached export file.
 */
using CsvHelper;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

public abstract class ActivityToInvoiceApiCache : AsyncDictionary<long, InvoiceJson, (InvoiceItemJson, InvoiceJson)>
{
    public required InvoiceApiCache Cache
    {
        protected get; init;
    }

    protected override long GetId((InvoiceItemJson, InvoiceJson) Input) => Input.Item1.RelatedServiceEntryId;

    protected override InvoiceJson GetValue((InvoiceItemJson, InvoiceJson) Input) => Input.Item2;

    /// <summary>
    /// Subclasses choose which invoice items are included.
    /// </summary>
    protected abstract bool IncludeItem(InvoiceItemJson Input);

    protected override async IAsyncEnumerable<(InvoiceItemJson, InvoiceJson)> GetValuesAsync()
    {
        foreach (InvoiceJson invoice in Cache.SafeValues)
            foreach (InvoiceItemJson item in invoice.Details.EmptyIfNull())

                if (IncludeItem(item))
                    yield return (item, invoice);
    }
}

public class InvoiceIdApiCache : AsyncDictionary<long, long>
{
    public required ExportApiCache Cache
    {
        protected get; init;
    }

    protected override async IAsyncEnumerable<long> GetValuesAsync()
    {
        using TemporaryFileStream? stream = Cache.ById.TryGetValue(ExportApiClient.ExportInvoiceCommand)?.OpenRead();

        // If no export for the invoice command is cached, the enumeration yields nothing.
        if (stream is null)
            yield break;

        // The stream stays open until the enumeration ends or is abandoned.
        foreach (InvoiceIdCsv invoiceId in Read.FromStream<InvoiceIdCsv>(stream))
            yield return invoiceId.InvoiceId;
    }
}

[CsvRecord]
internal partial record InvoiceIdCsv : DisplayRecord
{
    public long InvoiceId
    {
        get; init;
    }

    /// <summary>
    /// The invoice id is shown as the record's id in debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Id.Add(InvoiceId);
}
