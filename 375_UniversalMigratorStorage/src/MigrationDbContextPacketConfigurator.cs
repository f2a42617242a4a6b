/*
 * Configures each packet entity type after the base mass configurator has applied its own
 * settings, making RowIndex both the primary key and an indexed column.
 */
using Framework.Storage;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace UniversalMigrator.Storage;

internal class MigrationDbContextPacketConfigurator : MassTypeConfigurator<Packet>
{
	public override void OnModelCreating<TDerived>(ModelBuilder modelBuilder)
	{
		base.OnModelCreating<TDerived>(modelBuilder);
		EntityTypeBuilder<TDerived> val = modelBuilder.Entity<TDerived>();
		val.HasKey(new string[1] { "RowIndex" });
		val.HasIndex(new string[1] { "RowIndex" });
		val = modelBuilder.Entity<TDerived>();
		val = modelBuilder.Entity<TDerived>();
		val = modelBuilder.Entity<TDerived>();
	}
}
