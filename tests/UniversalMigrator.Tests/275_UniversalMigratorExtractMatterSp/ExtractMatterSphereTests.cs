using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.MatterSphere;

namespace UniversalMigrator.Tests.Extract.MatterSphere;

/// <summary>
/// The MatterSphere extractor through the engine's own phases with every include on, over a SQLite
/// database holding the tables whose queries are in the repository and that SQLite can run: the
/// contact links, phone numbers and postal addresses. The queries of branches, clients, client
/// statuses, matters, matter statuses, types and contacts, folders, teams and memberships, system
/// directories, postal addresses and picklists sit in text tables that are not in this repository;
/// those of client types, contacts, e-mail addresses, contact types, countries, departments,
/// document categories, files, users and user types are SQL Server's (NOLOCK, CONVERT, dbo.), which
/// SQLite does not run. Those kinds stay unserved, their errors expected; the picklists, postal
/// addresses and countries that the served kinds look up come from the test.
/// </summary>
public sealed class ExtractMatterSphereTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"mattersphere-{Guid.NewGuid():N}.sqlite");

	public ExtractMatterSphereTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// The second phone number is of a type that no picklist names (the mistake): the store gives an unknown kind its default, a phone.
		Command.CommandText = """
			CREATE TABLE CONTACTREL (ContactID, RelatedContact, RelFlag, CREATE_DATE, CREATE_BY);
			INSERT INTO CONTACTREL VALUES (12, 34, 'EMP', NULL, 0), (12, 56, 'XYZ', NULL, 0);
			CREATE TABLE CONTACTPHONE (ContactId, PhoneNumberType, PhoneNumber, InfoType, DisplayOrder, Active);
			INSERT INTO CONTACTPHONE VALUES (12, 'MOB', '555-0101', 'HOME', 1, 1), (34, 'ZZZ', '555-0202', 'WORK', 2, 0);
			CREATE TABLE CONTACTPOSTAL (ContactId, PostalAddressId, InfoAddressType, DisplayOrder, Active);
			INSERT INTO CONTACTPOSTAL VALUES (12, 700, 'HOME', 1, 1), (56, 701, 'WORK', 1, 0);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private static Module.Legacy.PicklistItem Item(long Id, string Type, string Code, string Subject) => new() { Id = Id, Type = Type, Code = Code, Culture = Module.Legacy.Cultures.Default, Subject = Subject, HelpText = "", Description = "" };

	/// <summary>The picklist rows, in place of the picklist query.</summary>
	private sealed class Picklist : Module.Legacy.PicklistItemCache
	{
		protected override IAsyncEnumerable<Module.Legacy.PicklistItem> GetValuesAsync() => new[]
		{
			Item(1, Module.Legacy.PicklistItemTypes.ContactRelatedContactType, "emp", "Employer"),
			Item(2, Module.Legacy.PicklistItemTypes.PhoneNumberType, "MOB", "Mobile"),
			Item(3, Module.Legacy.PicklistItemTypes.InfoType, "HOME", "Home"),
			Item(4, Module.Legacy.PicklistItemTypes.InfoType, "WORK", "Work"),
			Item(5, Module.Legacy.PicklistItemTypes.InfoAddressType, "HOME", "Home"),
			Item(6, Module.Legacy.PicklistItemTypes.InfoAddressType, "WORK", "Work"),
			Item(7, Module.Legacy.PicklistItemTypes.Country, "US", "United States"),
		}.ToAsyncEnumerable();
	}

	/// <summary>The postal address rows, in place of the address query.</summary>
	private sealed class PostalAddresses : Module.Legacy.PostalAddressCache
	{
		protected override IAsyncEnumerable<Module.Legacy.PostalAddress> GetValuesAsync() => new Module.Legacy.PostalAddress[]
		{
			new() { Id = 700, Street1 = "1 Main St", Street2 = "", Street3 = "", City = "Springfield", Region = "IL", PostalCode = "62701", CountryId = 9, CountryName = "", Created_At = null, Updated_At = null, Created_By = null, Updated_By = null },
			new() { Id = 701, Street1 = "9 Mill Rd", Street2 = "Unit 4", Street3 = "", City = "Salem", Region = "OR", PostalCode = "97301", CountryId = null, CountryName = "USA", Created_At = null, Updated_At = null, Created_By = null, Updated_By = null },
		}.ToAsyncEnumerable();
	}

	/// <summary>The country rows, whose query SQLite does not run.</summary>
	private sealed class Countries : Module.Legacy.CountryCache
	{
		protected override IAsyncEnumerable<Module.Legacy.Country> GetValuesAsync() => new Module.Legacy.Country[] { new() { Id = 9, ReferenceCode = "US" } }.ToAsyncEnumerable();
	}

	[Fact]
	public async Task Extract_ContactLinksPhoneNumbersAndPostalAddresses()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Target_TimeZone = new() { Enabled = true, Value = "UTC" },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException,
			new Picklist { LegacyDb = null! }, new PostalAddresses { LegacyDb = null! }, new Countries { LegacyDb = null! });

		using var Context = Store.Connect();
		string Contact(long Id) => Module.Agents.AgentExtensions.GetContactId(Id);
		// The role is the picklist's subject for a known code (matched in any case), else the code itself.
		var Links = (await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).OrderBy(x => x.Final.Child.Id).Select(x => (x.Final.Parent.Id, x.Final.Child.Id, x.Final.Child.Role));
		Assert.Equal([(Contact(12), Contact(34), "Employer"), (Contact(12), Contact(56), "XYZ")], Links);

		var Phones = (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).OrderBy(x => x.Final.PhoneNumber).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber, x.Final.Kind, x.Final.Subject, x.Final.Status));
		Assert.Equal([(Contact(12), "555-0101", PhoneAddressPacketKind.Phone, "Home", PacketStatus.Normal), (Contact(34), "555-0202", PhoneAddressPacketKind.Phone, "Work", PacketStatus.Deleted)], Phones);

		// The country is the picklist's name of the address's country, else the address's own.
		var Addresses = (await Context.DbSet<PostalAddressPacket>().ToListAsync()).OrderBy(x => x.Final.City).Select(x => (x.Final.Parent.Id, x.Final.Street1, x.Final.Street2, x.Final.City, x.Final.Country, x.Final.Subject, x.Final.Status));
		Assert.Equal([(Contact(56), "9 Mill Rd", "Unit 4", "Salem", "USA", "Work", PacketStatus.MarkedForDeletion), (Contact(12), "1 Main St", "", "Springfield", "United States", "Home", PacketStatus.OK)], Addresses);
	}
}
