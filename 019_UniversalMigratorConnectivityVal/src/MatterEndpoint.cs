/*
 * Reads a single matter by id and lists matters page by page through a concurrent page walker.
 * GetCursor sets the first page to 1 and installs a callback that turns each walker request into a
 * GetPageAsync call. GetPageAsync converts the page number into a record offset and posts an empty
 * JSON body. It returns the payload envelope, whose Payload becomes the page's values.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Text.Json;
using System.Threading.Tasks;
using System.Text.Json.Serialization;
using System.Collections.Generic;


namespace UniversalMigrator.Connectivity.Valravik;

public class MatterEndpoint()
    : Endpoint<MatterGetJson, MatterListJson>()
{
    protected override string GetUriFragment(String Id)
    {
        return "/Matter/" + Id;
    }

    public override IAsyncEnumerable<MatterListJson> ListAsync(CancellationToken Token)
    {
        return GetCursor().AsItems(Token);
    }

    public ConcurrentPageWalker<String,MatterListJson> GetCursor()
    {
        ConcurrentPageWalker<String, MatterListJson> Output = new ConcurrentPageWalker<String, MatterListJson>();

        // Pages are numbered from 1 to match GetPageAsync's offset formula; starting at 0 would
        // give a negative iDisplayStart.
        Output.StartPage = 1;

        Output.GetPageAsync = async (Request) =>
        {
            // Only Page and PageSize are forwarded, so this request runs with GetPageAsync's
            // default token. If the response is null, the page values are null.
            PayloadResponseJson<MatterListJson>? PayloadResponse= await GetPageAsync(Request.Page, Request.PageSize);
            return new GetPageResponse<MatterListJson>()
            {
                Values = PayloadResponse?.Payload
            };
        };
        return Output;
    }
    /// <summary>
    /// Page (numbered from 1) and PageSize give the iDisplayStart record offset and the iDisplayLength
    /// query parameter, e.g. page 2 with size 50 gives iDisplayStart=50&amp;iDisplayLength=50.
    /// </summary>
    public Task<PayloadResponseJson<MatterListJson>> GetPageAsync(Int64 Page, Int64 PageSize, CancellationToken Token=default)
    {
        // Page 1 with size 100 gives iDisplayStart=0, and page 3 gives iDisplayStart=200.
        String Uri = AbsoluteUri("/Matter/List?iDisplayStart=" + ((Page - 1) * PageSize) + "&iDisplayLength=" + PageSize);

        // The endpoint expects a POST, so an empty object is sent as the JSON body.
        IHttpRequestMessageBuilder Builder = ApiClient.AuthenticatedBuilder.HttpPost().Uri(Uri).JsonContent(new Object());

        return GetPayloadPageAsync<MatterListJson>(null, Builder, Token);
    }
}
