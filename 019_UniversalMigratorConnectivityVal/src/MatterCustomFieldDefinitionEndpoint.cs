/*
 * Lists custom field definitions for matters with a single request rather than pages. The response
 * is a JSON object of definitions keyed by string. Only its values are yielded, so the keys are
 * dropped and the order follows the immutable dictionary's enumeration. A null response yields
 * nothing.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Text.Json;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Valravik;

public class MatterCustomFieldDefinitionEndpoint()
    : Endpoint<CustomFieldDefinitionJson, CustomFieldDefinitionJson>()
{

    protected override String ListUriFragment()
    {
        return "/CustomField/{0}/List";
    }

    public override async IAsyncEnumerable<CustomFieldDefinitionJson> ListAsync(CancellationToken Token)
    {
        String Uri = AbsoluteUri(ListUriFragment());

        ImmutableDictionary<string,CustomFieldDefinitionJson>? Values= 
            await GetJsonAsync<ImmutableDictionary<string, CustomFieldDefinitionJson>>(null, Uri, Token);
        
        foreach (CustomFieldDefinitionJson Value in (Values?.Values).EmptyIfNull())
            yield return Value;

    }
}
