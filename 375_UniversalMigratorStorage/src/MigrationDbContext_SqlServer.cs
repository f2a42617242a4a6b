/*
 * Configures the SQL Server model with a case-sensitive binary collation, builds the shared base
 * model, then gives each frame's Source.Started.At a server-side default.
 */
using Framework.Storage;
using Microsoft.EntityFrameworkCore;

namespace UniversalMigrator.Storage
{
	public class MigrationDbContext_SqlServer : MigrationDbContext
	{
		protected static string CaseSensitiveCollation { get; } = "BINARY_CS_AS";

		public MigrationDbContext_SqlServer(DbContextOptions<MigrationDbContext> Options)
			: base(Options)
		{
			return;
		}

		public override MigrationDbContext Clone()
		{
			return new MigrationDbContext_SqlServer(Options);
		}

		protected override void OnModelCreating(ModelBuilder modelBuilder)
		{
			// Collation.
			modelBuilder.UseCollation(CaseSensitiveCollation);

			// Model.
			base.OnModelCreating(modelBuilder);

			// Runs after the base model so these owned mappings apply on top of it; the server
			// fills At with NOW() when an insert omits it.
			modelBuilder
				.ForEachType<Frame>(x =>
				{
					// Dates.
					x.OwnsOne(x => x.Source, Source =>
					{
						Source.OwnsOne(x => x.Started, Started =>
						{
							Started.Property(x => x.At).HasDefaultValueSql("{fn NOW()}");
						});
					});
				});
		}
	}
}
