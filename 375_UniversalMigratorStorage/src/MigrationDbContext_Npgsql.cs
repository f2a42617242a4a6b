using Framework.Storage;
using Microsoft.EntityFrameworkCore;
using Npgsql.EntityFrameworkCore.PostgreSQL;
using System;

namespace UniversalMigrator.Storage
{
	public class MigrationDbContext_Npgsql : MigrationDbContext
	{
		/// <summary>
		/// The binary collation, so string comparisons and unique keys are case sensitive, as on
		/// SQL Server.
		/// </summary>
		protected static string DefaultCollation { get; } = "C";

		public MigrationDbContext_Npgsql(DbContextOptions<MigrationDbContext> Options)
			: base(Options)
		{
			return;
		}

		public override MigrationDbContext Clone()
		{
			return new MigrationDbContext_Npgsql(Options);
		}

		protected override void OnModelCreating(ModelBuilder modelBuilder)
		{
			// Template and collation are set before the base model so they apply to the whole
			// database. PostgreSQL only accepts a collation that differs from the server default
			// when the database is created from template0.
			modelBuilder.UseDatabaseTemplate("template0")
				.UseCollation(DefaultCollation);

			// Model.
			base.OnModelCreating(modelBuilder);

			// DateTimeOffset: Npgsql only supports DateTime
			modelBuilder
				.ForEachProperty<DateTimeOffset>(x => x.HasConversion<DateTime>(new DateTimeOffsetToDateTimeConverter()));
			// Nullable properties need their own pass because the non-nullable pass does not match
			// DateTimeOffset?.
			modelBuilder
				.ForEachProperty<DateTimeOffset?>(x => x.HasConversion(new DateTimeOffsetToDateTimeConverter()));

			modelBuilder
				.ForEachType<Frame>(x =>
				{
					// Row is produced by the database, so inserts must leave it unset.
					x.Property(x => x.Row)
						.UseIdentityColumn(); // Uses the sequence
				});
		}
	}
}
