/*
 * Turns each MailChimp list into a contact-category packet. GetItemsAsync hands back the injected
 * list query as the item stream, and ConvertItemAsync maps each list to at most one packet,
 * emitting it only when the contact-category option is enabled.
 */
using System.Runtime.CompilerServices;
using App.Text;
using UniversalMigrator.Abstractions;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.MailChimp.Agents;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.MailChimp.Agents;
using MMailChimp = global::MailChimp.Net.Models;

internal class ListAgent : Agent<MMailChimp.List, UniversalMigrator.Agents.Include_Any>
{
    public required UniversalMigrator.Agents.Include_ContactCategory Include_ContactCategory { protected get; init; }
    public required ListApiQuery Cache { protected get; init; }
    /// <summary>
    /// Yields nothing when the option is off. Otherwise the packet carries the derived id, the list
    /// name (or a string-table fallback when the name is null) and the serialized list.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(MMailChimp.List Input, QueryExtractorInputContext InputContext)
    {
        string Id = GetListId(Input.Id);
        {
            if (UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_ContactCategory))
            {
                var Item = new Frame<ContactCategoryPacket>();
                Item.Original.Id = Id;
                Item.Original.Subject = Input.Name ?? StringTable.GetString30();
                Item.Source.Content = Serialize(Input);
                yield return Item.Create();
            }
        }
    }
    protected override IAsyncEnumerable<MMailChimp.List> GetItemsAsync(CancellationToken Token)
    {
        // Token is not used in this method.
        return Cache;
    }
}
