using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.BelroDex;
using Records = UniversalMigrator.Extract.BelroDex.Legacy;

namespace UniversalMigrator.Tests.Extract.BelroDex;

/// <summary>
/// The BelroDex extractor over a SQLite database the test builds with the address type table its
/// query names; the address query is in a text table that is not in this repository, so its rows
/// are handed to the database in place of that query.
/// </summary>
public sealed class ExtractBelroDexTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"belrodex-{Guid.NewGuid():N}.sqlite");

	public ExtractBelroDexTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE address_type (Id, Subject);
			INSERT INTO address_type VALUES (1, 'Email work'), (2, 'fax');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private sealed class Database : Module.LegacyDatabase
	{
		private static Records.Address Address(long Id, long AddressTypeId, string Value) =>
			new() { Id = Id, ContactId = 5, AddressTypeId = AddressTypeId, DisplayOrder = Id, IsPrimary = Id == 1, Value = Value };

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => new[] { Address(1, 1, "cy@dow.test"), Address(2, 2, "555-0199"), Address(3, 9, "555-0100") }.ToAsyncEnumerable() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_ContactEmailAddress = new() { Include = true },
		Include_ContactPhoneNumber = new() { Include = true },
		Include_MatterCustomFieldDefinition = new() { Include = true },
	};

	[Fact]
	public async Task Extract_AddressesByTheirTypeAndTheMatterFields()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(), x => x.RegisterType<Database>().As<Module.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.StaticDataAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAddressAgent>()));

		using var Context = Store.Connect();
		// An address whose type names e-mail is an e-mail address; the others are numbers, one of a
		// type the table lacks under the primary type.
		var Email = Assert.Single(await Context.DbSet<EmailAddressPacket>().ToListAsync());
		Assert.Equal(("1", "cy@dow.test", AddressPacketLocation.Work, true, "5"), (Email.Id, Email.Final.Value, Email.Final.Location, Email.Final.IsPrimary, Email.Final.Parent.Id));
		Assert.Equal([("2", "555-0199", "fax", PhoneAddressPacketKind.Fax), ("3", "555-0100", "Primary", PhoneAddressPacketKind.Other)],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Id, x.Final.PhoneNumber, x.Final.Subject, x.Final.Kind)).Order());

		// The two reference-code fields are text lines on matters.
		Assert.Equal([(CustomFieldDefinitionPacketNames.Custom_ReferenceCode, MigrationDbContextTables.MatterPacket), (CustomFieldDefinitionPacketNames.External_ReferenceCode, MigrationDbContextTables.MatterPacket)],
			(await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.Parent.Type)).Order());
	}
}
