using Microsoft.EntityFrameworkCore;

namespace CYNOVIA.Clio.Caching;
public static partial class StorageContextHelper
{
    /// <summary>Entity Framework <see cref="DbContext"/> Options and Configuration.</summary>
    public static partial class OnModelCreating
    {
        /// <summary>
        /// One stop shop for all <see cref="ModelBuilder"/> setup and configuration.
        /// </summary>
        /// <param name="ModelBuilder">
        /// The builder used to construct the model for this context.
        /// </param>
        /// <remarks>
        /// This can be called repeatedly, but most Database Providers will only configure the
        /// model once since the model is cached statically.  This does, however, allow us
        /// to distribute configuration logic throughout the app via Extension Methods.
        /// </remarks>
        public static void All(ModelBuilder ModelBuilder)
        {
            // Table mapping runs first, then keys, then indexes; seeding comes last because
            // HasData needs the key from PrimaryKeys to identify each seeded row.
            Entities(ModelBuilder);
            PrimaryKeys(ModelBuilder);
            Indexes(ModelBuilder);
            SeedData(ModelBuilder);
        }
    }
}
