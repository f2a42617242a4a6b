/*
 * Status flags copied one to one from the input's Status by StorageGenerator. StorageContext maps
 * it as an owned part of NevStorage, so its flags are kept with the owning row.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.NetDocuments.Storage;

public class NevStorageStatus : OwnedClass
{
    public bool Deleted { get; set; }
    public bool Approved { get; set; }
    public bool Archived { get; set; }
    public bool Signed { get; set; }
    public bool Locked { get; set; }
    public bool Favorite { get; set; }
    public bool Hold { get; set; }
    public bool External { get; set; }
    public bool OfficialLocked { get; set; }
    public bool QueuedForIndexing { get; set; }
    public bool ContentServerSupported { get; set; }
}
