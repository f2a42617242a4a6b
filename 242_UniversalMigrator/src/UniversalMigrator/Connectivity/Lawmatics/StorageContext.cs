/*
 * Defines the abstract Entity Framework context for the campaign, company, person and user tables,
 * with each mapped the same way by MapTable. Subclasses supply Clone, which StorageAccessor uses
 * to run each write on its own context. AccessLock is held as a property and is not used in this
 * class.
 */
using Microsoft.EntityFrameworkCore;
using Nito.AsyncEx;

namespace UniversalMigrator.Connectivity.Lawmatics;

public abstract class StorageContext(DbContextOptions<StorageContext> Options, AsyncReaderWriterLock AccessLock) : DbContext(Options)
{
    protected DbContextOptions<StorageContext> Options { get; } = Options;
    public AsyncReaderWriterLock AccessLock { get; } = AccessLock;

    public abstract StorageContext Clone();

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        base.OnModelCreating(modelBuilder);

        modelBuilder.MapTable<CampaignStorage, CampaignJson>();
        modelBuilder.MapTable<CompanyStorage, CompanyJson>();
        modelBuilder.MapTable<PersonStorage, PersonJson>();
        modelBuilder.MapTable<UserStorage, UserJson>();
    }
}
