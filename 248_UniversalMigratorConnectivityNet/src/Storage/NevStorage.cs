/*
 * One stored row per entry, keyed by EnvId in StorageContext; StorageGenerator copies selected
 * fields from a NevJson record.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.NetDocuments.Storage;

public class NevStorage : JsonStorageBase
{
    public string DocId { get; set; } = null!;
    public string EnvId { get; set; } = null!;
    public string Name { get; set; } = null!;
    public string Extension { get; set; } = null!;
    public DateTimeOffset Created_At { get; set; }
    public string Created_By_Name { get; set; } = null!;
    public string Updated_By_Name { get; set; } = null!;
    public string Created_By_Id { get; set; } = null!;
    public string Updated_By_Id { get; set; } = null!;
    public DateTimeOffset Updated_At { get; set; }
    /// <summary>
    /// Filled from the input's Sync.DocModNum, not derived from Updated_At.
    /// </summary>
    public long Updated_At_Timestamp { get; set; }
    public long Size { get; set; }

    /// <summary>
    /// Both owned parts start as new instances, because StorageGenerator's nested initializers
    /// assign into them; without this they would be null.
    /// </summary>
    public NevStorageStatus Status { get; set; } = new();
    public NevStorageAccess Access { get; set; } = new();
}
