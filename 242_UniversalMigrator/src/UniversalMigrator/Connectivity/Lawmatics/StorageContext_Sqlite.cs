/*
 * Adapts the shared storage context for SQLite by storing DateTimeOffset values as DateTime, and
 * lets copies share one async reader-writer lock.
 */
using Microsoft.EntityFrameworkCore;

using Nito.AsyncEx;

using UniversalMigrator.Storage;

using Framework.Storage;

namespace UniversalMigrator.Connectivity.Lawmatics;

internal class StorageContext_Sqlite : StorageContext
{
    /// <summary>
    /// Without a lock passed in, the new context gets a lock of its own.
    /// </summary>
    protected StorageContext_Sqlite(DbContextOptions<StorageContext> Options) : this(Options, new AsyncReaderWriterLock())
    {

    }

    protected StorageContext_Sqlite(DbContextOptions<StorageContext> Options, AsyncReaderWriterLock AccessLock) : base(Options, AccessLock)
    {

    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        base.OnModelCreating(modelBuilder);

        // Runs after the base model is built, so DateTimeOffset properties, nullable or not, are
        // saved through the DateTime converter.
        modelBuilder.ForEachProperty<DateTimeOffset>(x =>
        {
            x.HasConversion<DateTime>(new DateTimeOffsetToDateTimeConverter());
        });

        modelBuilder.ForEachProperty<DateTimeOffset?>(x =>
        {
            x.HasConversion(new DateTimeOffsetToDateTimeConverter());
        });
    }

    public override StorageContext Clone()
    {
        // The clone reuses the same options and lock, so access from the original and the copy is
        // coordinated.
        return new StorageContext_Sqlite(this.Options, this.AccessLock);
    }
}
