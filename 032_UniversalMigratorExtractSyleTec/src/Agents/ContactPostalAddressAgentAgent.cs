/*
 * Turns cached groups of name-to-postal links into postal address frames, with one group per
 * contact key, along the same path as the phone agent. GetItemsAsync yields the groups from the
 * link cache, and ConvertItemAsync looks up each link's AddressId in the postal value cache.
 * Street lines are not mapped onto the packet. They go with the frame to
 * PostalAddressPackets.WithStreets, and CreateIfValid runs on its result.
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
    internal class ContactPostalAddressAgentAgent : Agent<IGrouping<long, PostalAddressNameLink>, Include_Any>
    {
        public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
        public required NameToPostalAddressCache Cache { protected get; init; }
        public required PostalAddressCache Values { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(IGrouping<long, PostalAddressNameLink> Input, QueryExtractorInputContext InputContext)
        {
            //Fetch.
            string ContactId = this.NameId(Input.Key);
            // The parent reference is built from the id together with this table name through
            // PolymorphicIds.From, rather than through FromContact as the phone agent does.
            string ContactkType = MigrationDbContextTables.ContactPacket;

            //Check.
            foreach (var (Index, Link) in Input.WithIndexes())
            {   //Verify.
                // Unlike the phone agent, this agent checks the switch inside the loop, once for
                // each link, so a disabled switch still yields nothing for the group.
                if (Include_ContactPostalAddress.IsEnabled())
                {
                    //Search.
                    if (Values.ById.TryGetValue(Link.AddressId, out PostalAddress? OriginalValue))
                    {
                        //Identify.
                        string Key = Frame.AggregateId([$"{Input.Key}", $"{Index}", $"{OriginalValue.Id}"]);

                        //Attempt.
                        yield return PostalAddressPackets.WithStreets(new Frame<PostalAddressPacket>()
                        {
                            Original = new PostalAddressPacket()
                            {
                                Id = Key,
                                DisplayOrder = Index,
                                Subject = OriginalValue.Type,
                                Location = AddressPacketLocations.Parse(OriginalValue.Type),
                                IsPrimary = Link.IsDefault,
                                AttentionTo = OriginalValue.AttentionTo,
                                City = OriginalValue.City,
                                Region = OriginalValue.Region,
                                PostalCode = OriginalValue.PostalCode,
                                Country = OriginalValue.Country,
                                Parent = PolymorphicIds.From(ContactId, ContactkType)
                            }
                        }, OriginalValue.Lines).CreateIfValid();
                    }
                }
            }
        }
        protected override IAsyncEnumerable<IGrouping<long, PostalAddressNameLink>> GetItemsAsync(CancellationToken Token)
        {
            // Groups come straight from Cache.ByIds, and each Key is the long that
            // ConvertItemAsync hands to NameId.
            return this.Cache.ByIds.ToAsyncEnumerable();
        }
    }
}
