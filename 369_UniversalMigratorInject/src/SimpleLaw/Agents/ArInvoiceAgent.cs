/*
 * Builds an AR invoice request from a packet's final values and either inserts it or updates the
 * existing record. The choice depends on whether a result id is already stored for the frame.
 */
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.SimpleLaw.Agents;

internal class ArInvoiceAgent : Agent<ArInvoicePacket, Include_ArInvoice, Object>
{
    protected override async Task<Object?> InjectItemAsync(Frame<ArInvoicePacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
    {
        Object? Sorry = null;

        DataRequestJson DataReqest = RequestJsons.AsDataReqest(new ArInvoiceRequestJson()
        {
            ReferenceCode = (Optional<String>)Input.Final.ReferenceCode,

            Description = Input.Final.SubjectAndDescription_Computed(),

            Amount = Input.Final.Total.Override,
            IssuedAt = Input.Final.Issued_At_Computed(),

            DueAt = Input.Final.Due.At,

            TotalDue = Input.Final.Total.Override,
            PaymentReceived = Input.Final.Total.Override - Input.Final.Outstanding.Override,
        }
        .WithMeta(Input, UserResults));

        // A blank result id means the invoice has not been created yet, so it is inserted;
        // otherwise the stored id is updated.
        if (Input.Result.Id.IsBlank())
        {
            Sorry ??= await ApiClient.ArInvoice.InsertAsync(DataReqest);
        }
        else
        {
            Sorry ??= await ApiClient.ArInvoice.UpdateAsync(Input.Result.Id, DataReqest);
        }

        return Sorry;
    }
}
