/*
 * Reads matter custom field definitions from the remote API through the generic Endpoint base,
 * which builds its requests from the route fragments given here. Listing is overridden to send a
 * single page request and stream the definitions it returns.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;

namespace UniversalMigrator.Connectivity.RocketMatter;

public class MatterCustomFieldDefinitionEndpoint : Endpoint<Guid, CustomFieldDefinitionJson, MatterCustomFieldDefinitionItemResponseJson, MatterCustomFieldDefinitionListResponseJson>
{
    protected override string EndpointFragment() => "MatterCustomFields";
    protected override string ItemFragment() => "MatterCustomFields";

    /// <summary>
    /// Page requests use their own route, unlike item and endpoint requests, which share one.
    /// </summary>
    protected override string PageFragment() => "MatterCustomFieldsRetrieve";

    public override async IAsyncEnumerable<CustomFieldDefinitionJson> ListAsync(bool? ThrowOnException = null, CancellationToken Token = new CancellationToken())
    {
        // Only one page request is made, with an empty filter object; if it returns null or has no
        // data, the sequence ends without yielding.
        MatterCustomFieldDefinitionListResponseJson? response = await PageResponseAsync(new { Filter = new { } }, ThrowOnException, Token).DefaultAwait();
        foreach (CustomFieldDefinitionJson item in (response?.Data).EmptyIfNull())
            yield return item;
    }
}
