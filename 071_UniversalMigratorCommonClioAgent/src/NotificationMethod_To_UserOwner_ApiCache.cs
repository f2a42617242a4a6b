/*
 * Maps each notification method to the user that owns it, built from the SafeValues of
 * UserApiCache and shaped like the contact version.
 */
using System.Collections.Generic;
using System.Linq;
using CYNOVIA.Clio.Entities.Json;

namespace UniversalMigrator.Common.Clio.Agents
{
    public class NotificationMethod_To_UserOwner_ApiCache : AsyncDictionary<NotificationMethodJson, UserJson, (NotificationMethodJson NotificationMethodJson, UserJson UserJson)>
    {
        public required UserApiCache Cache { protected get; init; }

        protected override NotificationMethodJson GetId((NotificationMethodJson NotificationMethodJson, UserJson UserJson) Input)
        {
            return Input.NotificationMethodJson;
        }

        protected override UserJson GetValue((NotificationMethodJson NotificationMethodJson, UserJson UserJson) Input)
        {
            return Input.UserJson;
        }

        protected override IAsyncEnumerable<(NotificationMethodJson NotificationMethodJson, UserJson UserJson)> GetValuesAsync()
        {
            // Each user is paired with each of its methods, method first; a user whose method list
            // is empty adds no pair. ToList fixes the snapshot before the async sequence starts.
            return Cache.SafeValues
                .SelectMany(x => x.Notification_Methods.EmptyIfNull(), (x, y) => (y, x))
                .ToList()
                .ToAsyncEnumerable();
        }
    }
}
