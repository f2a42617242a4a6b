/*
 * Adapts the contact base agent to Contact records, building each record's id from its Id and
 * passing on whatever the base conversion produces.
 */
#nullable enable

using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;

namespace UniversalMigrator.Extract.InsZoom.Agents;

internal class ContactAgent : ContactBaseAgent<Contact> 
{
    protected override string GetMyId(Contact Input)
    {
        return GetContactId(Input.Id);
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
    {
        // Re-yields every base item unchanged and in the same order, adding or filtering none.
        await foreach (var Item in base.ConvertItemAsync(Input, InputContext).DefaultAwait())
        {
            yield return Item;
        }
    }
}
