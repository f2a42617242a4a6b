/*
 * Builds the shared model for SQLite, then maps every DateTimeOffset and nullable DateTimeOffset
 * property through DateTimeOffsetToDateTimeConverter so these properties are stored as DateTime.
 */
using Framework.Storage;
using Microsoft.EntityFrameworkCore;
using System;

namespace UniversalMigrator.Storage
{
	public class MigrationDbContext_Sqlite : MigrationDbContext
	{
		public MigrationDbContext_Sqlite(DbContextOptions<MigrationDbContext> Options)
			: base(Options)
		{
			return;
		}

		public override MigrationDbContext Clone()
		{
			return new MigrationDbContext_Sqlite(Options);
		}

		protected override void OnModelCreating(ModelBuilder modelBuilder)
		{
			// Model.
			base.OnModelCreating(modelBuilder);

			// DateTimeOffset: SqlLite only supports DateTime
			modelBuilder
				.ForEachProperty<DateTimeOffset>(x => x.HasConversion<DateTime>(new DateTimeOffsetToDateTimeConverter()));
			modelBuilder
				.ForEachProperty<DateTimeOffset?>(x => x.HasConversion(new DateTimeOffsetToDateTimeConverter()));
		}
	}
}
