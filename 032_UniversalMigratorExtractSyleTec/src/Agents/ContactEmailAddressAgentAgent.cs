/*
 * Produces email address records for contacts from groups of address links keyed by a name id.
 * Each link is resolved against a second cache of address values, and the resolved address is
 * shaped into a packet whose parent is the contact built from the group key. Links whose address
 * id is missing from that cache produce nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.SyleTec.Legacy;
using UniversalMigrator.Storage;



namespace UniversalMigrator.Extract.SyleTec.Agents;

internal class ContactEmailAddressAgentAgent : Agent<IGrouping<Int64, WebAddressNameLink>, Include_Any>
{
    required public Include_ContactEmailAddress      Include_ContactEmailAddress { protected  get; init; }
    required public NameToWebAddressCache            Cache                       { protected  get; init; }
    required public WebAddressCache                  Values                      { protected  get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(IGrouping<Int64, WebAddressNameLink> Input, QueryExtractorInputContext InputContext)
    {
        // Converted once per group, because every address in the group shares this contact as its
        // parent.
        String                                 NameId = this.NameId(Input.Key);

        foreach ((Int32 ReferenceIndex, WebAddressNameLink Reference) in Input.WithIndexes())
        {
            // Both the option check and the lookup run per link, so one group can yield some
            // addresses and skip others whose ids are absent from Values.ById.
            if (Include_ContactEmailAddress.IsEnabled() && (Values.ById.TryGetValue(Reference.AddressId) is {} WebAddress))
            {
                // The id joins the group key, the link's index and the address id; for key 7,
                // index 0 and address 42 the parts are "7", "0" and "42". Including the index
                // keeps ids distinct when one contact links to the same address more than once.
                String By = Frame.AggregateId($"{Input.Key}", $"{ReferenceIndex}", $"{WebAddress.Id}");

                // The address type feeds both Subject, as raw text, and Location, through
                // AddressPacketLocations.Parse. DisplayOrder reuses the index that WithIndexes
                // pairs with each link.
                Frame<EmailAddressPacket>? ToYield = new Frame<EmailAddressPacket> { Original = { Id           = By,
                                                                                                  DisplayOrder = ReferenceIndex,
                                                                                                  Subject      = WebAddress.Type,
                                                                                                  Location     = AddressPacketLocations.Parse(WebAddress.Type),
                                                                                                  IsPrimary    = Reference.IsDefault,
                                                                                                  Value        = WebAddress.Value,
                                                                                                  Parent       = PolymorphicIds.FromContact(NameId) } }.CreateIfValid();

                yield return ToYield!;
            }
        }

        yield break;
    }

    /// <summary>
    /// Groups are read from Cache.ByIds and wrapped as an async sequence, so each group reaches
    /// ConvertItemAsync as one input.
    /// </summary>
    protected override IAsyncEnumerable<IGrouping<Int64, WebAddressNameLink>> GetItemsAsync(CancellationToken Token) =>
        Cache.ByIds.ToAsyncEnumerable();
}
