/*
 * Dictionary cache of contacts keyed by long, fed by ContactSynchronizer.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;

namespace UniversalMigrator.Common.Clio.Agents
{
    public class ContactApiCache : DictionaryApiCache<long, ContactJson, ContactStorage, ContactSynchronizer>;
}
