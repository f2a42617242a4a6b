/*
 * Dictionary cache of groups keyed by long, fed by GroupSynchronizer.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;

namespace UniversalMigrator.Common.Clio.Agents
{
    public class GroupApiCache : DictionaryApiCache<long, GroupJson, GroupStorage, GroupSynchronizer>;
}
