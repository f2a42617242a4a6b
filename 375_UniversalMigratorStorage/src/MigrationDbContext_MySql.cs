/*
 * Entity Framework context for the MySql connection: on top of the base model it maps the
 * DateTimeOffset and nullable DateTimeOffset properties that ForEachProperty visits to DateTime
 * columns with a value converter.
 */
using System;
using System.Reflection;
using Framework.Storage;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace UniversalMigrator.Storage;

public class MigrationDbContext_MySql : MigrationDbContext
{
	public MigrationDbContext_MySql(DbContextOptions<MigrationDbContext> Options)
		: base(Options)
	{
	}

	/// <summary>
	/// Builds a new context from the same options, so the copy targets the same database and
	/// provider.
	/// </summary>
	public override MigrationDbContext Clone()
	{
		return new MigrationDbContext_MySql(Options);
	}

	protected override void OnModelCreating(ModelBuilder modelBuilder)
	{
		// Called first so that the base entities and their properties are in the model before the
		// converter passes.
		base.OnModelCreating(modelBuilder);
		ModelBuilder modelBuilder2 = modelBuilder;
		// The column holds a DateTime; the converter does not keep the offset.
		Action<PropertyBuilder<DateTimeOffset>> configure = delegate(PropertyBuilder<DateTimeOffset> x)
		{
			x.HasConversion<DateTime>(new DateTimeOffsetToDateTimeConverter(null));
		};
		Func<PropertyInfo, bool> filter = null;
		bool? database = null;
		modelBuilder2.ForEachProperty<DateTimeOffset>(configure, filter, database);
		modelBuilder2 = modelBuilder;
		// The nullable type needs its own pass, because ForEachProperty is given the exact
		// property type.
		Action<PropertyBuilder<DateTimeOffset?>> configure2 = delegate(PropertyBuilder<DateTimeOffset?> x)
		{
			x.HasConversion((ValueConverter)new DateTimeOffsetToDateTimeConverter(null));
		};
		Func<PropertyInfo, bool> filter2 = null;
		bool? database2 = null;
		modelBuilder2.ForEachProperty<DateTimeOffset?>(configure2, filter2, database2);
	}
}
