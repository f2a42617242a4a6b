/*
 * Records which legacy table each id came from and uses that record to turn parent ids into
 * migrated ids. GetValuesAsync streams (id, type) pairs for the AsyncLookup base. GetParentId
 * reads those pairs back through ByIds and converts Client ids via ClientToEntityLookup.
 */
using System.Linq;
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Jalravel.Agents;

internal class PolymorphicIdCache : AsyncLookup<long, PolymorphicIdType, (long modelId, PolymorphicIdType type)>
{
    public required LegacyDatabase Database { protected get; init; }
    public required ClientToEntityLookup Clients { protected get; init; }

    /// <summary>
    /// The last id with a recognized type sets the result. If no id is recognized, the result is
    /// the prefixed form of the last id. For example, ids (5, 9) where only 5 is a Matter give (5's
    /// matter id, MatterPacket). With no ids, both values stay as set from a.ch.agz().
    /// </summary>
    public (string oldId, string newId) GetParentId(params IEnumerable<long?> Ids)
    {
        var oldId = a.ch.agz();
        var newId = a.ch.agz();
        var flag = true;
        foreach (long? id in Ids)
        {
            // Once a type has matched, flag is false, so later unmatched ids leave the matched
            // result in place.
            if (flag)
            {
                oldId = Frame.PrefixId(a.ch.ays(), id);
                newId = oldId;
            }
            PolymorphicIdType? type = this.ByIds.TryGetValue(id, null).AsNullable().FirstOrDefault();
            if (type is PolymorphicIdType polymorphicIdType)
            {
                (bool, string, string) result;
                switch (polymorphicIdType)
                {
                    case PolymorphicIdType.Client:
                        result = (false, id.GetEntityIdFromClientId(this.Clients), MigrationDbContextTables.ContactPacket);
                        break;
                    case PolymorphicIdType.DocumentLibrary:
                        result = (false, id.GetDocumentLibraryId(), MigrationDbContextTables.MatterPacket);
                        break;
                    case PolymorphicIdType.Entity:
                        result = (false, id.GetEntityId(), MigrationDbContextTables.ContactPacket);
                        break;
                    case PolymorphicIdType.Matter:
                        result = (false, id.GetMatterId(), MigrationDbContextTables.MatterPacket);
                        break;
                    default:
                        // A type outside the four handled ones leaves the current values and flag
                        // unchanged.
                        result = (flag, oldId, newId);
                        break;
                }
                (flag, oldId, newId) = result;
            }
        }
        return (oldId, newId);
    }

    protected override async IAsyncEnumerable<(long modelId, PolymorphicIdType type)> GetValuesAsync()
    {
        // The sources are drained one after another in this order, and each pair tags a row id
        // with its table's type.
        var sources = new (IAsyncEnumerable<IHasId<long>> items, PolymorphicIdType type)[]
        {
            (Database.ListAsync<Client>(), PolymorphicIdType.Client),
            (Database.ListAsync<DocumentLibrary>(), PolymorphicIdType.DocumentLibrary),
            (Database.ListAsync<Entity>(), PolymorphicIdType.Entity),
            (Database.ListAsync<Matter>(), PolymorphicIdType.Matter)
        };

        foreach (var (items, type) in sources)
        {
            await foreach (var item in items.DefaultAwait())
            {
                yield return (item.Id, type);
            }
        }
    }
}
