/*
 * Turns each deprecated bill record from the injected query into an AR invoice packet. The packet
 * carries only status and Id, plus the serialized source record and its view URL. GetItemsAsync
 * returns the query object itself as the item stream.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Shared;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Common.SalesForceBase;

namespace UniversalMigrator.Extract.Seltalio.Agents;

internal class DeprecatedInvoiceAgent : Agent<DeprecatedBillJson, Include_Any>
{

    public required Include_ArInvoice Include_ArInvoice { protected get; init; }
    public required DeprecatedBillApiQuery Cache { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        DeprecatedBillJson Input,
        QueryExtractorInputContext InputContext,
        ApiClient ApiClient
    )
    {
        var id = Input.Id ?? "BLANK";

        // The check does not depend on the record, so with the AR invoice include disabled no bill
        // yields a packet.
        if (Include_ArInvoice.IsEnabled())
        {
            var frame = new Frame<ArInvoicePacket>
            {
                Original =
                {
                    Status = GetPacketStatus(Input),
                    Id = id,
                }
            };
            frame.Source.Content = Serialize(Input);
            frame.Source.View_Url = GetViewUrl(Input);
            yield return frame.WithMeta(Input).Create();
        }
    }

    protected override IAsyncEnumerable<DeprecatedBillJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
