using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Liberate.Agents;
using UniversalMigrator.Extract.Liberate.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Liberate;

namespace UniversalMigrator.Tests.Extract.Liberate;

/// <summary>
/// The Liberate extractor, every include on, through its engine's phase list, over a SQLite database
/// holding the tables of the practice area, stage, address, contact category membership, contact
/// item address and matter custom field value queries; the rows of the generated tables (contact
/// address links, counties, countries) and of the item address types and matter custom field
/// definitions (column names or a stored procedure not in this repository) are put in place of
/// their caches. Unserved: users, user categories and their members, clients and client sources
/// (their queries name the [dbo] schema, which SQLite has not), contacts and contact categories
/// (their queries call functions that SQLite has not), fee earners, documents and their versions
/// (column names not in this repository), document categories (generated queries), matters and
/// matter custom field definitions (a stored procedure: no matter is handed in, so values take the
/// fallback key), time activities (a table hint that SQLite has not).
/// </summary>
public sealed class ExtractLiberateTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"liberate-{Guid.NewGuid():N}.sqlite");
	private readonly string Cache = Directory.CreateTempSubdirectory("liberate-cache-").FullName;

	public ExtractLiberateTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE dmtype (TypCode, TypName);
			INSERT INTO dmtype VALUES ('CONV ', 'Conveyancing'), ('FAM', 'Family');
			CREATE TABLE dmstage2 (StaID, CseCode, StaName);
			INSERT INTO dmstage2 VALUES ('CONV', 'S1', 'Exchange'), ('FAM', 'S1', 'Hearing');
			CREATE TABLE xLayout (LayID, LayDescription);
			INSERT INTO xLayout VALUES (3, 'Home'), (4, 'Work');
			CREATE TABLE Address (Id, TypeId, SAO, PAO, Street, Locality, City, CountyId, CountryId, CompanyName, DX, Closed, PostalCode);
			INSERT INTO Address VALUES (40, 3, 'Flat 2', '', '1 High St', '', 'Leeds', 5, 0, '', '', 0, 'LS1 1AA'),
				(41, 4, '', 'Unit 9', '2 Mill Rd', '', 'York', 99, 0, 'Acme', '', 0, 'YO1 2BB');
			CREATE TABLE mdb_contactcategoryparticipation (contactid, contactcategoryid);
			INSERT INTO mdb_contactcategoryparticipation VALUES (71, 'VIP'), (70, 'VIP'), (70, 'PRESS'), (70, 'VIP');
			CREATE TABLE mdb_contactitemaddress (contactitemaddressid, contactid, itemaddresstypeid, displayvalue, rawvalue, displayorder);
			INSERT INTO mdb_contactitemaddress VALUES (1, 70, 1, '0113 111', '', 1), (2, 71, 2, '', '0113 222', 1), (3, 70, 3, 'a@x.uk', '', 2),
				(4, 71, 3, 'b@x.uk', '', 2), (5, 70, 4, 'x.uk', '', 3), (6, 71, 4, 'y.uk', '', 3), (7, 70, 99, 'lost', '', 4);
			CREATE TABLE ResMatterCFV (MatterId, FieldID, StringValue);
			INSERT INTO ResMatterCFV VALUES ('M1', 1, '2024-03-01'), ('M2', 1, '2024-04-02'), ('M2', 2, 'Blue'), ('M3', 1, NULL);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		Directory.Delete(Cache, true);
	}

	private sealed class Links : ContactPostalAddressCache
	{
		protected override async IAsyncEnumerable<ContactPostalAddress> GetValuesAsync()
		{
			yield return new() { Id = 7, ContactId = 70, PostalAddressId = 40, IsMailing = true, DisplayOrder = 1 };
			yield return new() { Id = 8, ContactId = 71, PostalAddressId = 41, IsMailing = false, DisplayOrder = 2 };
		}
	}

	private sealed class Counties : CountyCache
	{
		protected override async IAsyncEnumerable<County> GetValuesAsync()
		{
			yield return new() { Id = 5, Subject = "West Yorkshire", RefrerenceCode = "WY", CountryCode = "UK" };
			yield return new() { Id = 6, Subject = "North Yorkshire", RefrerenceCode = "NY", CountryCode = "UK" };
		}
	}

	private sealed class Types : ItemAddressTypeCache
	{
		protected override async IAsyncEnumerable<ItemAddressType> GetValuesAsync()
		{
			yield return new() { Id = 1, Kind = ItemAddressKind.Phone, Subject = "Work" };
			yield return new() { Id = 2, Kind = ItemAddressKind.Fax, Subject = "Home" };
			yield return new() { Id = 3, Kind = ItemAddressKind.Email, Subject = "Work" };
			yield return new() { Id = 4, Kind = ItemAddressKind.WebAddress, Subject = "Web" };
		}
	}

	// The matters come from a stored procedure: none is cached, so values take the fallback key.
	private sealed class Matters : MatterCache
	{
		protected override IAsyncEnumerable<Module.Legacy.Matter> GetValuesAsync() => AsyncEnumerable.Empty<Module.Legacy.Matter>();
	}

	private sealed class Fields : MatterCustomFieldDefinitionCache
	{
		protected override async IAsyncEnumerable<MatterCustomFieldDefinition> GetValuesAsync()
		{
			yield return new() { Id = (FileMappingResources.CustomFieldNotMigrated, 1), PracticeAreaId = FileMappingResources.CustomFieldNotMigrated, FieldId = 1, Subject = "Opened", FieldType = MatterCustomFieldDefinitionKind.Date, FieldLength = 0, PicklistItems = [] };
		}
	}

	private sealed class Countries : CountryCache
	{
		protected override IAsyncEnumerable<Country> GetValuesAsync() => AsyncEnumerable.Empty<Country>();
	}

	private Module.MigrationEngineOptions Options => EngineRun.EveryInclude(new Module.MigrationEngineOptions
	{
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
	});

	[Fact]
	public async Task Extract_EveryInclude_ServesTheReadableKinds()
	{
		// A table the test does not make, or a generated query text, is an unserved query.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException,
			new Links { LegacyDb = null! }, new Counties { LegacyDb = null! }, new Countries { LegacyDb = null! }, new Types { LegacyDb = null! },
			new Matters { LegacyDb = null! }, new Fields { LegacyDb = null! });

		using var Context = Store.Connect();
		// The rows are read by position, row after row: each practice area keeps its own (trimmed)
		// code and name.
		Assert.Equal([("Conveyancing", true), ("Family", true)],
			(await Context.DbSet<PracticeAreaPacket>().ToListAsync()).OrderBy(x => x.Final.Subject).Select(x => (x.Final.Subject, x.Id.Contains("CONV") != x.Id.Contains("FAM"))));
		// One stage code under two practice areas gives two stages.
		Assert.Equal(2, (await Context.DbSet<MatterStagePacket>().ToListAsync()).Select(x => x.Id).Distinct().Count());
		// Each address goes to the contact that links to it, with its layout as subject, its county,
		// and the county's country code where the address names no country; a county id that is not
		// known leaves county and country blank.
		Assert.Equal([("Home", "Flat 2", "Leeds", "West Yorkshire", "UK", MigrationDbContextTables.ContactPacket), ("Work", "Acme", "York", "", "", MigrationDbContextTables.ContactPacket)],
			(await Context.DbSet<PostalAddressPacket>().ToListAsync()).OrderBy(x => x.Final.Subject).Select(x => (x.Final.Subject, x.Final.AttentionTo, x.Final.City, x.Final.County, x.Final.Country, x.Final.Parent.Type)));
		// A contact's repeated membership of one category is read once.
		var Contacts = (await Context.DbSet<PostalAddressPacket>().ToListAsync()).OrderBy(x => x.Final.Subject).Select(x => x.Final.Parent.Id).ToList();
		Assert.Equal([(Contacts[0], "PRESS"), (Contacts[0], "VIP"), (Contacts[1], "VIP")],
			(await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.ContactCategory.Id)).OrderBy(x => x.Item2).ThenBy(x => x.Item1 == Contacts[1]));
		// Each item address goes by its type's kind, the raw value standing in for a blank display
		// value; one of an unknown type is dropped.
		Assert.Equal([("0113 111", PhoneAddressPacketKind.Phone, Contacts[0]), ("0113 222", PhoneAddressPacketKind.Fax, Contacts[1])],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.PhoneNumber, x.Final.Kind, x.Final.Parent.Id)).OrderBy(x => x.PhoneNumber));
		Assert.Equal([("a@x.uk", Contacts[0]), ("b@x.uk", Contacts[1])], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)).Order());
		Assert.Equal([("x.uk", Contacts[0]), ("y.uk", Contacts[1])], (await Context.DbSet<WebAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)).Order());
		// A date field's values are written as dates under their matters; a null value is not read,
		// and one whose field has no definition is not written.
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).OrderBy(x => x.Final.Value).ToList();
		Assert.Equal([("M1", "2024-03-01T00:00:00.0000000"), ("M2", "2024-04-02T00:00:00.0000000")], Values.Select(x => (x.Final.Parent.Id[^2..], x.Final.Value)));
		Assert.All(Values, x => Assert.Equal(MigrationDbContextTables.MatterPacket, x.Final.Parent.Type));
		Assert.Single(Values.Select(x => x.Final.CustomFieldDefinition.Id).Distinct());
	}
}
