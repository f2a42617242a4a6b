/*
 * Turns one NevJson record into the rows StorageContext maps: first a NevStorage, then one
 * NevAncestorStorage per ancestor and one NevContainerStorage per container location, all carrying
 * the same normalized EnvId. The sequence is lazy, so nothing is built until it is enumerated, and
 * each new enumeration builds new objects. With empty Ancestors and Containers it yields only the
 * NevStorage.
 */
namespace UniversalMigrator.Connectivity.NetDocuments.Storage;

public static class StorageGenerator
{
    public static IEnumerable<object> Generate(NevJson Input)
    {
        // Normalized once and reused, so the entry's key and every link row's EnvId match exactly.
        var MyEnvId = EnvId.Normalize(Input.EnvId);

        var Nev = new NevStorage
        {
            DocId = Input.DocId,

            EnvId = MyEnvId,

            Name = Input.Attributes.Name,
            Extension = Input.Attributes.Ext,

            Created_At = Input.Attributes.Created,
            Updated_At = Input.Attributes.Modified,

            Created_By_Id = Input.Attributes.CreatedByGuid,
            Updated_By_Id = Input.Attributes.ModifiedByGuid,

            Created_By_Name = Input.Attributes.CreatedBy,
            Updated_By_Name = Input.Attributes.ModifiedBy,

            Updated_At_Timestamp = Input.Sync.DocModNum,

            Size = Input.Attributes.Size,

            Json = ConfiguredJsonSerializers.Default.Serialize(Input),

            Access =
            {
                Administer = Input.Status.Access.Administer,
                Default = Input.Status.Access.Default,
                Edit = Input.Status.Access.Edit,
                None = Input.Status.Access.None,
                Share = Input.Status.Access.Share,
                View = Input.Status.Access.View,
            },

            Status =
            {
                Approved = Input.Status.Approved,
                Archived = Input.Status.Archived,
                ContentServerSupported = Input.Status.ContentServerSupported,
                Deleted = Input.Status.Deleted,
                External = Input.Status.External,
                Favorite = Input.Status.Favorite,
                Hold = Input.Status.Hold,
                Locked = Input.Status.Locked,
                OfficialLocked = Input.Status.OfficialLocked,
                QueuedForIndexing = Input.Status.QueuedForIndexing,
                Signed = Input.Status.Signed,
            },
        };

        yield return Nev;

        // Repeated ancestor ids yield rows with the same composite key, which conflict when saved.
        foreach (var AncestorJson in Input.Ancestors)
        {
            var Ancestor = new NevAncestorStorage()
            {
                EnvId = MyEnvId,
                AncestorEnvId = EnvId.Normalize(AncestorJson.Id),
            };

            yield return Ancestor;
        }

        foreach (var Location in Input.Locations.Containers)
        {
            var Container = new NevContainerStorage()
            {
                EnvId = MyEnvId,
                AncestorEnvId = EnvId.Normalize(Location.Id),
            };

            yield return Container;
        }
    }
}
