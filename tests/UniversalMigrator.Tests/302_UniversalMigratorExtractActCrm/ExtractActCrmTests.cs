using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Extract.ActCrm.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.ActCrm;

namespace UniversalMigrator.Tests.Extract.ActCrm;

/// <summary>
/// The contact database extractor, every include on, through its engine's phase list. No reader of
/// it runs on a database here: the users, persons, picklist items, notes and the contact address,
/// e-mail, phone and company note readers take their query texts and column names from tables that
/// are not in this repository (`a.al`, `ColumnNameSets`, or a blank text), and the given queries of
/// the person notes and person custom field definitions name SQL Server's dbo schema. So the rows of
/// each reader are put in place of its query, through the database's list of readers. Unserved: the
/// custom field values (their dbo query runs on the test's SQLite database and fails), and the
/// contact categories (the status picklist ids are Guid texts of `a.al`, empty here).
/// </summary>
public sealed class ExtractActCrmTests : IDisposable
{
	private static readonly Guid Ann = Guid.Parse("00000000-0000-0000-0000-000000000007");
	private static readonly Guid Bob = Guid.Parse("00000000-0000-0000-0000-000000000008");
	private static readonly Guid Acme = Guid.Parse("00000000-0000-0000-0000-000000000009");
	private static readonly Guid Home = Guid.Parse("00000000-0000-0000-0000-000000000030");
	private static readonly Guid Work = Guid.Parse("00000000-0000-0000-0000-000000000031");
	private static readonly Guid Fax = Guid.Parse("00000000-0000-0000-0000-000000000032");
	private static readonly Guid Note1 = Guid.Parse("00000000-0000-0000-0000-000000000041");
	private static readonly Guid Note2 = Guid.Parse("00000000-0000-0000-0000-000000000042");
	private static readonly Guid Field1 = Guid.Parse("00000000-0000-0000-0000-000000000051");
	private static readonly Guid Field2 = Guid.Parse("00000000-0000-0000-0000-000000000052");

	private readonly TestStore Store = new();

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
	}

	private static Person Person(Guid Id, string First, string Last, string Category) => new()
	{
		Id = Id, CompanyId = null, Type = 0, FullName = $"{First} {Last}", FirstName = First, MiddleName = "", LastName = Last, Prefix = "", Suffix = "",
		Category = Category, WebAddress = "", Created_By = Guid.Empty, Updated_By = Guid.Empty, Created_At = new(2024, 1, 2), Updated_At = new(2024, 1, 3),
	};

	private static PicklistItem Type(Guid Id, string Subject) => new()
	{
		Id = Id, PicklistId = Guid.Empty, Subject = Subject, Description = "", Created_By = Guid.Empty, Updated_By = Guid.Empty, Created_At = default, Updated_At = default,
	};

	private static ContactPostalAddress Address(int Id, Guid TypeId, Guid? PersonId, Guid? CompanyId, string Street, string City) => new()
	{
		Id = new(Id, 0, 0, new byte[8]), TypeId = TypeId, PersonId = PersonId, CompanyId = CompanyId,
		Street1 = Street, Street2 = "", Street3 = "", City = City, Region = "", PostalCode = "", Country = "",
	};

	private static Note Note(Guid Id, string Content) => new()
	{
		Id = Id, Content = Content, Created_By = Ann, Updated_By = Bob, Created_At = new(2024, 2, 1), Updated_At = new(2024, 2, 2),
	};

	private static PersonCustomFieldDefinition Field(Guid Id, string Column, long DataType, string Subject) => new()
	{
		Id = Id, Table = "contact", Column = Column, DataType = CustomFieldDataTypes.Parse(DataType), Subject = Subject, Description = "", DisplayOrder = DataType,
		Created_By = Guid.Empty, Updated_By = Guid.Empty, Created_At = default, Updated_At = default,
	};

	/// <summary>
	/// The database's readers, each answering with the test's rows in place of its query.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		private static IAsyncEnumerable<T> Rows<T>(params T[] Rows) => Rows.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows(
				new User { Id = Guid.Parse("00000000-0000-0000-0000-000000000001"), PersonId = Ann, RoleId = Guid.Empty, UserName = "ann" },
				new User { Id = Guid.Parse("00000000-0000-0000-0000-000000000002"), PersonId = Bob, RoleId = Guid.Empty, UserName = "bob" },
				// A user whose person is not known keeps its names blank.
				new User { Id = Guid.Parse("00000000-0000-0000-0000-000000000003"), PersonId = Guid.NewGuid(), RoleId = Guid.Empty, UserName = "ghost" }) },
			// The mistake: a person without a category takes part in none.
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows(Person(Ann, "Ann", "Lee", "Client"), Person(Bob, "Bob", "Ray", "")) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows(Type(Home, "home"), Type(Work, "work"), Type(Fax, "fax")) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows(
				Address(1, Home, Ann, null, "1 High St", "Leeds"), Address(2, Work, null, Acme, "2 Mill Rd", "York")) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows(
				new ContactEmailAddress { Id = new(11, 0, 0, new byte[8]), TypeId = Home, PersonId = Ann, CompanyId = null, Value = "ann@lee.test" },
				new ContactEmailAddress { Id = new(12, 0, 0, new byte[8]), TypeId = Work, PersonId = Bob, CompanyId = null, Value = "bob@ray.test" },
				// An address of an unknown type takes the default kind.
				new ContactEmailAddress { Id = new(13, 0, 0, new byte[8]), TypeId = Guid.NewGuid(), PersonId = Bob, CompanyId = null, Value = "bob@home.test" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows(
				new ContactPhoneNumber { Id = new(21, 0, 0, new byte[8]), TypeId = Work, PersonId = Ann, CompanyId = null, CountryCode = "44", Value = "0113 111" },
				new ContactPhoneNumber { Id = new(22, 0, 0, new byte[8]), TypeId = Fax, PersonId = null, CompanyId = Acme, CountryCode = "44", Value = "0113 222" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows(Note(Note1, "<p>Called back</p>"), Note(Note2, "Wrote")) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows(
				new PersonNote { Id = (Ann, Note1), PersonId = Ann, NoteId = Note1 }, new PersonNote { Id = (Bob, Note1), PersonId = Bob, NoteId = Note1 }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows(
				new CompanyNote { Id = (Acme, Note2), CompanyId = Acme, NoteId = Note2 }, new CompanyNote { Id = (Acme, Note1), CompanyId = Acme, NoteId = Note1 }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows(Field(Field1, "birthday", 10, "Birthday"), Field(Field2, "vip", 0, "VIP")) },
		};
	}

	private readonly Module.MigrationEngineOptions Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
	{
		// The custom field values' query runs here, and fails: the test makes no database for it.
		Target_Database = new() { ConnectionString = "Data Source=:memory:", ConnectionType = DatabaseConnectionType.Sqlite },
	});

	[Fact]
	public async Task Extract_EveryInclude_ServesTheHandedRows()
	{
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException or TypeInitializationException,
			new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Final.FirstName).ToList();
		Assert.Equal([(ContactPacketKind.Person, "Ann Lee", "Lee"), (ContactPacketKind.Person, "Bob Ray", "Ray")], Contacts.Select(x => (x.Final.Kind, x.Final.FullName, x.Final.LastName)));
		var (AnnId, BobId) = (Contacts[0].Id, Contacts[1].Id);
		// A company's records link to its contact id, which no agent writes: the extractor reads no
		// companies.
		var AcmeId = AnnId.Replace($"{Ann}", $"{Acme}");
		Assert.Equal([$"{Ann}", $"{Bob}"], Contacts.Select(x => x.Id[^36..]));

		// A user takes its names and first e-mail address from its person; one whose person is not
		// known is still written, its names null (which the store fills with its text default).
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal(["ann", "bob", "ghost"], Users.Select(x => x.Final.UserName));
		Assert.Equal([("Ann Lee", "Lee", "ann@lee.test"), ("Bob Ray", "Ray", "bob@ray.test")], Users.Take(2).Select(x => (x.Final.FullName, x.Final.LastName, x.Final.Email)));

		// Only the person with a category takes part in it, and holds it as its status value.
		Assert.Equal([("Client", AnnId)], (await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.ContactCategory.Id, x.Final.Participant.Id)));
		Assert.Equal([("Client", AnnId)], (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)));

		Assert.Equal([("Birthday", CustomFieldDefinitionPacketKind.Date, "/table?sort=BandOrder&column=birthday&table=contact&tab=detail"), ("VIP", CustomFieldDefinitionPacketKind.CheckBox, "/table?sort=BandOrder&column=vip&table=contact&tab=detail")],
			(await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).OrderBy(x => x.Final.Subject).Select(x => (x.Final.Subject, x.Final.Kind, x.Source.View_Url)));

		// Each address's type names its subject and location; one of an unknown type takes the
		// default.
		Assert.Equal([("home", AddressPacketLocation.Home, "1 High St", "Leeds", AnnId), ("work", AddressPacketLocation.Work, "2 Mill Rd", "York", AcmeId)],
			(await Context.DbSet<PostalAddressPacket>().ToListAsync()).OrderBy(x => x.Final.City).Select(x => (x.Final.Subject, x.Final.Location, x.Final.Street1, x.Final.City, x.Final.Parent.Id)));
		Assert.Equal([("ann@lee.test", "home", AddressPacketLocation.Home, AnnId), ("bob@home.test", "", AddressPacketLocation.Other, BobId), ("bob@ray.test", "work", AddressPacketLocation.Work, BobId)],
			(await Context.DbSet<EmailAddressPacket>().ToListAsync()).OrderBy(x => x.Final.Value).Select(x => (x.Final.Value, x.Final.Subject, x.Final.Location, x.Final.Parent.Id)));
		Assert.Equal([("0113 111", "44", PhoneAddressPacketKind.Other, AnnId), ("0113 222", "44", PhoneAddressPacketKind.Fax, AcmeId)],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).OrderBy(x => x.Final.PhoneNumber).Select(x => (x.Final.PhoneNumber, x.Final.CountryCode, x.Final.Kind, x.Final.Parent.Id)));

		// A note goes once to each company and person that it is linked to; HTML content keeps its
		// markup beside the text.
		Assert.Equal([(AnnId, "Called back", "<p>Called back</p>"), (BobId, "Called back", "<p>Called back</p>"), (AcmeId, "Called back", "<p>Called back</p>"), (AcmeId, "Wrote", "Wrote")],
			(await Context.DbSet<NotePacket>().ToListAsync()).OrderBy(x => x.Final.Description.Text).ThenBy(x => x.Final.Parent.Id).Select(x => (x.Final.Parent.Id, x.Final.Description.Text, x.Final.Description.Html)));
		Assert.All(await Context.DbSet<NotePacket>().ToListAsync(), x => Assert.Equal(($"{Ann}", $"{Bob}"), (x.Final.Created.By.Id, x.Final.Updated.By.Id)));
	}
}
