/*
 * Lists every notification method that NotificationMethod_To_Owner_ApiCache holds as a key,
 * contact-owned and user-owned alike, in a dictionary keyed by long.
 */
using System.Collections.Generic;
using System.Linq;
using CYNOVIA.Clio.Entities.Json;

namespace UniversalMigrator.Common.Clio.Agents
{
    public class NotificationMethodApiCache : AsyncDictionary<long, NotificationMethodJson>
    {
        public required NotificationMethod_To_Owner_ApiCache Cache { protected get; init; }

        protected override IAsyncEnumerable<NotificationMethodJson> GetValuesAsync()
        {
            return Cache.ById.Keys.ToAsyncEnumerable();
        }
    }
}
