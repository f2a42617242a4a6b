/*
 * Turns cached groups of name-to-phone links into phone address frames, with one group per contact
 * key. GetItemsAsync supplies the groups from the link cache. ConvertItemAsync then looks up each
 * link's AddressId in the phone value cache and yields one frame for each match. Both caches are
 * set at initialization and are only read here.
 */
using System;
using UniversalMigrator.Agents;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using UniversalMigrator.Extract.SyleTec.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SyleTec.Agents
{
    internal class ContactPhoneAddressAgentAgent : Agent<IGrouping<long, PhoneAddressNameLink>, Include_Any>
    {
        public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
        public required NameToPhoneAddressCache Cache { protected get; init; }
        public required PhoneAddressCache Values { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(IGrouping<long, PhoneAddressNameLink> Input, QueryExtractorInputContext InputContext)
        {
            //Fetch.
            string ContactId = this.NameId(Input.Key);

            //Verify.
            if (Include_ContactPhoneNumber.IsEnabled())
            {
                //Check.
                foreach (var (Index, Link) in Input.WithIndexes())
                {
                    //Search.
                    if (Values.ById.TryGetValue(Link.AddressId, out PhoneAddress? OriginalValue))
                    {
                        //Identify.
                        string Key = Frame.AggregateId([$"{Input.Key}", $"{Index}", $"{OriginalValue.Id}"]);

                        //Attempt.
                        yield return new Frame<PhoneAddressPacket>()
                        {
                            Original = new PhoneAddressPacket()
                            {
                                Id = Key,
                                DisplayOrder = Index,
                                Subject = OriginalValue.Type,
                                Location = AddressPacketLocations.Parse(OriginalValue.Type),
                                IsPrimary = Link.IsDefault,
                                PhoneNumber = OriginalValue.Number,
                                Extension = OriginalValue.Extension,
                                Parent = PolymorphicIds.FromContact(ContactId)
                            }
                        }.CreateIfValid();
                    }
                }
            }
        }
        protected override IAsyncEnumerable<IGrouping<long, PhoneAddressNameLink>> GetItemsAsync(CancellationToken Token)
        {
            // Each grouping's Key is the long that ConvertItemAsync later passes to NameId.
            return this.Cache.ByIds.ToAsyncEnumerable();
        }
    }
}
