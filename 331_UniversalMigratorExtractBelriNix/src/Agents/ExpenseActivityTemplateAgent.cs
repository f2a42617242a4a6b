/*
 * Turns legacy picklist items into expense activity template frames. GetItemsAsync supplies the
 * template cache itself as the item source. ConvertItemAsync emits one frame per item, and only
 * when the include flag is enabled. Items without an id get a fresh GUID.
 */
namespace UniversalMigrator.Extract.BelriNix.Agents;

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

using Legacy = UniversalMigrator.Extract.BelriNix.Legacy;


internal class ExpenseActivityTemplateAgent : Agent<Legacy.PicklistItem, Include_Any>
{
    public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }
    public required ExpenseActivityTemplateCache Cache { protected get; init; }


    protected override async IAsyncEnumerable<System.Object?>
        ConvertItemAsync(Legacy.PicklistItem Input, QueryExtractorInputContext InputContext)
    {
        System.String? id =  Input.Id ?? System.Guid.NewGuid().ToString();


        // When the flag is not enabled, nothing is yielded for the item.
        if (FlagOptions.IsEnabled(Include_ExpenseActivityTemplate, false))
        {
            Frame<ExpenseActivityTemplatePacket> transaction = new();

            transaction.Original.Status = GetPacketStatus(Input.Status);
            transaction.Original.Id = id;
            transaction.Original.Subject = Input.Subject;

            // Create is used here rather than CreateIfValid as in the activity agent.
            Frame<ExpenseActivityTemplatePacket> frame = transaction.Create();
            yield return frame;
        }
    }

    protected override
        System.Collections.Generic.IAsyncEnumerable<Legacy.PicklistItem>
        GetItemsAsync(System.Threading.CancellationToken Token)
    {
        // The cache is returned directly as the async sequence, and Token is not passed to it.
        System.Collections.Generic.IAsyncEnumerable<Legacy.PicklistItem> picklists = Cache;
        return picklists;
    }
}
