using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.BelroDex;
using Records = UniversalMigrator.Extract.BelroDex.Legacy;

namespace UniversalMigrator.Tests.Extract.BelroDex;

/// <summary>
/// The BelroDex engine with every include on, over a SQLite database the test builds with the
/// user, user category, contact, contact category, entity type and address type tables that their
/// queries name. The address query is in a text table that is not in this repository, and the
/// contact detail, contact type, related contact and role readers read an id column whose name is
/// in one, so their rows are handed in place of those readers.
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
			CREATE TABLE UserCategory (id, UserCategory);
			INSERT INTO UserCategory VALUES (1, 'Partner'), (2, 'Clerk');
			CREATE TABLE [User] (id, UserCategoryID, BillingRateID, LockUser, username, password, fullname, firstnames, surname, email, tel, fax);
			INSERT INTO [User] VALUES (1, 1, 0, 0, 'ann', 'pw1', 'Ann Lee', 'Ann', 'Lee', 'ann@firm.test', '555-0101', ''),
				(2, 2, 0, 1, 'bob', 'pw2', 'Bob Ray', 'Bob', 'Ray', 'bob@firm.test', '', ''), (3, 1, 0, 0, 'sa', '', '', '', '', '', '', '');
			CREATE TABLE contact_category (id, subject);
			INSERT INTO contact_category VALUES (1, 'Client'), (2, 'Supplier');
			CREATE TABLE entytypen (id, omschrijving);
			INSERT INTO entytypen VALUES (1, 'Natural person'), (2, 'Company');
			CREATE TABLE contact (Id, ContactTypeId, EntityTypeId, ContactCategoryId, FullName, DisplayNumber, Notes, IdentityNumber, TaxNumber, Birth_Day, Birth_Month, Created_By, Updated_By, Created_At, Updated_At);
			INSERT INTO contact VALUES (5, 1, 1, 1, 'Cy Dow', 'C5', 'Met at the fair', '', '', 0, 7, 1, 1, 80000, 80001),
				(6, 2, 2, 2, 'Acme Ltd', 'C6', '', '', '', 0, 0, 1, 1, 80000, 80000);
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

		private static Records.ContactDetail Detail(long Id, long LanguageId, string FirstName, string Street) => new()
		{
			Id = Id, ContactId = 5, LanguageId = LanguageId, FirstName = FirstName, LastName = "Dow", Title = "", AlternativeName = "", Occupation = "",
			Address_Physical_Line1 = Street, Address_Physical_Line2 = "", Address_Physical_Line3 = "", Address_Physical_PostalCode = "1000",
			Address_Mailing_Line1 = "", Address_Mailing_Line2 = "", Address_Mailing_Line3 = "", Address_Mailing_PostalCode = "",
		};

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => new[] { Address(1, 1, "cy@dow.test"), Address(2, 2, "555-0199"), Address(3, 9, "555-0100") }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[] { Detail(50, 2, "Cyrus", "Hoofdstraat 1"), Detail(51, 1, "Cy", "1 Main St") }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new Records.ContactType[] { new() { Id = 1, Subject = "Individual", ContactCategoryId = 1 }, new() { Id = 2, Subject = "Business", ContactCategoryId = 2 } }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new Records.ContactRelatedContactRole[] { new() { Id = 1, Subject = "Director" }, new() { Id = 2, Subject = "Employee" } }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new Records.ContactRelatedContact[]
				{
					new() { Id = 1, ParentContactId = 6, ChildContactId = 5, ChildContactRelatedContactRoleId = 1 },
					new() { Id = 2, ParentContactId = 6, ChildContactId = 5, ChildContactRelatedContactRoleId = 7 },
				}.ToAsyncEnumerable() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_EveryInclude_MakesUsersContactsAndTheirAddresses()
	{
		var Connection = new LegacyDatabaseConnection { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite };
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = Connection.ConnectionString, ConnectionType = DatabaseConnectionType.Sqlite },
		}), Store, new RunLog(), new Database { Connection = Connection });

		using var Context = Store.Connect();
		// The users but the system one, a locked user as deleted, each in its category.
		Assert.Equal([("1", "Partner"), ("2", "Clerk")], (await Context.DbSet<UserCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("1", PacketStatus.Active, "Ann", "Lee", "ann", "ann@firm.test"), ("2", PacketStatus.Deleted, "Bob", "Ray", "bob", "bob@firm.test")],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Status, x.Final.FirstName, x.Final.LastName, x.Final.UserName, x.Final.Email)).Order());
		Assert.Equal([("1", "1"), ("2", "2")], (await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.UserCategory.Id)).Order());

		// The contact categories, contact types and entity types are all contact categories, and
		// each contact takes part in its category, its type and its entity type.
		var Categories = (await Context.DbSet<ContactCategoryPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final.Subject);
		Assert.Equal(["Business", "Client", "Company", "Individual", "Natural person", "Supplier"], Categories.Values.Order());
		Assert.Equal(["Client", "Individual", "Natural person"],
			(await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).Where(x => x.Final.Participant.Id == "5").Select(x => Categories[x.Final.ContactCategory.Id!]).Order());
		Assert.Equal(6, await Context.DbSet<ContactCategoryParticipatingEntityPacket>().CountAsync());

		// A contact whose best detail (the lowest language) has a first name is a person; one with
		// no detail is a company. Only the contact with a note text gets a note.
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final);
		Assert.Equal([("5", ContactPacketKind.Person, "Cy Dow"), ("6", ContactPacketKind.Company, "Acme Ltd")], Contacts.Select(x => (x.Key, x.Value.Kind, x.Value.FullName)).Order());
		Assert.Equal(("Cy", "Dow"), (Contacts["5"].FirstName, Contacts["5"].LastName));
		var Note = Assert.Single(await Context.DbSet<NotePacket>().ToListAsync());
		Assert.Equal("5", Note.Final.Parent.Id);
		Assert.Contains("Met at the fair", Note.Final.Description.Text);

		// An address whose type names e-mail is an e-mail address; the others are numbers, one of a
		// type the table lacks under the primary type.
		var Email = Assert.Single(await Context.DbSet<EmailAddressPacket>().ToListAsync());
		Assert.Equal(("1", "cy@dow.test", AddressPacketLocation.Work, true, "5"), (Email.Id, Email.Final.Value, Email.Final.Location, Email.Final.IsPrimary, Email.Final.Parent.Id));
		Assert.Equal([("2", "555-0199", "fax", PhoneAddressPacketKind.Fax), ("3", "555-0100", "Primary", PhoneAddressPacketKind.Other)],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Id, x.Final.PhoneNumber, x.Final.Subject, x.Final.Kind)).Order());

		// The physical address of the best detail; its empty mailing address gives nothing.
		var Postal = Assert.Single(await Context.DbSet<PostalAddressPacket>().ToListAsync());
		Assert.Equal((AddressPacketLocation.Physical, "1000", "5"), (Postal.Final.Location, Postal.Final.PostalCode, Postal.Final.Parent.Id));
		Assert.Equal("1 Main St", Postal.Final.Street1);

		// The related contacts, in their role or the default role where the role is unknown.
		Assert.Equal([("6", "5", "Director"), ("6", "5", Module.Agents.DefaultValues.ChildRoleSubject)],
			(await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Child.Id, x.Final.Child.Kind)).OrderBy(x => x.Kind != "Director"));

		// The two reference-code fields are text lines on matters.
		Assert.Equal([(CustomFieldDefinitionPacketNames.Custom_ReferenceCode, MigrationDbContextTables.MatterPacket), (CustomFieldDefinitionPacketNames.External_ReferenceCode, MigrationDbContextTables.MatterPacket)],
			(await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.Parent.Type)).Order());
	}
}
