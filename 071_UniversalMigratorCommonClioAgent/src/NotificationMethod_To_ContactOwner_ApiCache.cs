/*
 * Maps each notification method to the contact that owns it, built from the values of
 * ContactApiCache; NotificationMethod_To_Owner_ApiCache reads its ById as the contact half of its
 * lookup.
 */
using System.Collections.Generic;
using System.Linq;
using CYNOVIA.Clio.Entities.Json;

namespace UniversalMigrator.Common.Clio.Agents
{
    public class NotificationMethod_To_ContactOwner_ApiCache : AsyncDictionary<NotificationMethodJson, ContactJson, (NotificationMethodJson NotificationMethodJson, ContactJson ContactJson)>
    {
        public required ContactApiCache Contacts { protected get; init; }

        protected override NotificationMethodJson GetId((NotificationMethodJson NotificationMethodJson, ContactJson ContactJson) Input)
        {
            return Input.NotificationMethodJson;
        }

        protected override ContactJson GetValue((NotificationMethodJson NotificationMethodJson, ContactJson ContactJson) Input)
        {
            return Input.ContactJson;
        }

        protected override IAsyncEnumerable<(NotificationMethodJson NotificationMethodJson, ContactJson ContactJson)> GetValuesAsync()
        {
            // SelectMany yields (method, contact) pairs, method first to match GetId and GetValue;
            // ToList takes a snapshot before the async sequence is handed out.
            return Contacts.Values
                .SelectMany(x => x.Notification_Methods.EmptyIfNull(), (x, y) => (y, x))
                .ToList()
                .ToAsyncEnumerable();
        }
    }
}
