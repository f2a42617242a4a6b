/*
 * Entity Framework Core context that maps the stored records to three tables. Nevs holds one row
 * per entry keyed by EnvId. NevAncestors and NevContainers are link tables keyed by the pair of
 * EnvId and AncestorEnvId, with a separate index on each column for lookups from either side.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.EntityFrameworkCore;

namespace UniversalMigrator.Connectivity.NetDocuments.Storage
{
    public class StorageContext : DbContext
    {
        /// <summary>
        /// Kept so derived contexts can read the options they were built with.
        /// </summary>
        protected DbContextOptions<StorageContext> Options { get; }

        public StorageContext(DbContextOptions<StorageContext> Options)
            : base(Options)
        {
            this.Options = Options;
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            // Nev

            modelBuilder.Entity<NevStorage>().ToTable(StorageContextTables.Nevs);
            // The key is the normalized EnvId, not DocId; DocId has only a non-unique index, so
            // saving two rows with the same EnvId conflicts.
            modelBuilder.Entity<NevStorage>().HasKey(nameof(NevStorage.EnvId));
            modelBuilder.Entity<NevStorage>().HasIndex(x => x.DocId);
            modelBuilder.Entity<NevStorage>().HasIndex(x => x.Extension);
            modelBuilder.Entity<NevStorage>().HasIndex(x => x.Updated_At_Timestamp);
            // Owned types without their own ToTable call are stored in the Nevs table, as columns
            // beside the entry's own fields.
            modelBuilder.Entity<NevStorage>().OwnsOne(x => x.Status);
            modelBuilder.Entity<NevStorage>().OwnsOne(x => x.Access);

            // NevAncestor

            modelBuilder.Entity<NevAncestorStorage>().ToTable(StorageContextTables.NevAncestors);
            // The composite key allows many ancestors per entry, but the same ancestor id twice
            // for one entry conflicts on save.
            modelBuilder.Entity<NevAncestorStorage>().HasKey(nameof(NevStorage.EnvId), nameof(NevAncestorStorage.AncestorEnvId));
            modelBuilder.Entity<NevAncestorStorage>().HasIndex(x => x.EnvId);
            modelBuilder.Entity<NevAncestorStorage>().HasIndex(x => x.AncestorEnvId);

            // NevContainer

            modelBuilder.Entity<NevContainerStorage>().HasKey(nameof(NevStorage.EnvId), nameof(NevContainerStorage.AncestorEnvId));
            // Order against HasKey does not matter; fluent calls on the same entity configure it
            // cumulatively.
            modelBuilder.Entity<NevContainerStorage>().ToTable(StorageContextTables.NevContainers);
            modelBuilder.Entity<NevContainerStorage>().HasIndex(x => x.EnvId);
            modelBuilder.Entity<NevContainerStorage>().HasIndex(x => x.AncestorEnvId);
        }
    }

    internal static class StorageContextTables
    {
        public static string Nevs { get; } = "Nevs";

        public static string NevAncestors { get; } = "NevAncestors";

        public static string NevContainers { get; } = "NevContainers";
    }
}
