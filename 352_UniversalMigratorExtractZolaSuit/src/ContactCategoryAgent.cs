/*
 * Turns each contact category item from the injected query into at most one ContactCategoryPacket
 * frame. The frame is keyed by the item's ContactTypeId and carries the serialized item and its
 * view URL as source. GetItemsAsync supplies the items, and nothing is yielded when the category
 * include switch is off.
 */
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.ZolaSuite.Agents;
using System;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.ZolaSuite.Agents
{
    internal class ContactCategoryAgent : Agent<ContactCategoryJson, Include_Any>
    {
        public required Include_ContactCategory Include_ContactCategory { protected get; init; }
        public required ContactCategoryApiQuery Cache { protected get; init; }

        protected override async IAsyncEnumerable<Object> ConvertItemAsync(ContactCategoryJson Input, AgentContext InputContext)
        {
            // The text form of ContactTypeId becomes the packet id.
            String Id = $"{Input.ContactTypeId}";

            if (Include_ContactCategory.IsEnabled())
            {
                Frame<ContactCategoryPacket> Original = new()
                {
                    Original = 
                    {
                        Id = Id,
                        Subject = Input.ContactType_Type ?? DbNull.StringValue
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                        View_Url = GetViewUrl(Input)
                    }
                };

                // Only a non-null result of CreateIfValid is yielded, so an item whose frame fails
                // validation is skipped.
                if (Original.CreateIfValid() is { } Frame)
                {
                    yield return Frame;
                }
            }
        }

        /// <summary>
        /// The query object is itself the async sequence of items.
        /// </summary>
        protected override IAsyncEnumerable<ContactCategoryJson> GetItemsAsync(CancellationToken Token) => Cache;
    }
}
