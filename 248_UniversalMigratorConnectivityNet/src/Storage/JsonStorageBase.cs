/*
 * Adds a Json column; StorageGenerator fills it with the whole serialized input.
 */
namespace UniversalMigrator.Connectivity.NetDocuments.Storage;

public class JsonStorageBase : StorageBase
{
    public string Json { get; set; } = null!;
}
