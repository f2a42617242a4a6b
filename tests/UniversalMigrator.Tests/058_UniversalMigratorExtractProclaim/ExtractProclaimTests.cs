using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Proclaim;
using Legacy = UniversalMigrator.Extract.Proclaim.Legacy;

namespace UniversalMigrator.Tests.Extract.Proclaim;

/// <summary>
/// The Proclaim extractor over a SQLite database the test builds with the tables its queries name.
/// The contact and history queries put the schema before a dot, which the schema detector finds on
/// SQL Server only, so the test reads them under SQLite's own schema name; the user, practice area
/// and role queries are in a text table that is not in this repository, so their rows are handed
/// to the database in place of those queries.
/// </summary>
public sealed class ExtractProclaimTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"proclaim-{Guid.NewGuid():N}.sqlite");
	private readonly string Documents = Directory.CreateTempSubdirectory("proclaim-").FullName;

	public ExtractProclaimTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE Contacts (ContactID, Deleted, Name, Title, Forenames, Notes, Address, PostCode, Email, Telephone, Fax);
			INSERT INTO Contacts VALUES
				(1, 0, 'Dow', 'Mr', 'Cy', 'Met in May', '1 High St;Flat 2;Leeds;Yorks', 'LS1', 'cy@dow.test', '555-0100;555-0101', ''),
				(2, 1, 'Acme Ltd', '', '', '', '', '', '', '', '');
			CREATE TABLE Matter (Id, MatterIdColumn, PracticeAreaIdColumn, IsDeleted);
			INSERT INTO Matter VALUES (1, 'M1', 5, 0), (2, 'M9', 5, 1), (3, 'M2', 6, 0);
			CREATE TABLE MatterParticipatingContact (Id, MatterIdColumn, ParticipantRoleIdColumn, ContactIdColumn, MatterCustomFieldDefinitionId, IsDeleted);
			INSERT INTO MatterParticipatingContact VALUES (1, 'M1', 'R2', 2, 0, 0), (2, 'M1', 'R1', 1, 0, 0), (3, 'M2', 'R1', 2, 0, 0), (4, 'M2', 'R9', 2, 0, 0);
			CREATE TABLE MatterCustomFieldGroup (MatterCustomFieldGroupId, GroupSubject, GroupDisplayOrder, IsDeleted);
			INSERT INTO MatterCustomFieldGroup VALUES (3, 'Personal', 1, 0), (4, 'Court', 2, 0);
			CREATE TABLE MatterCustomFieldDefinition (MatterCustomFieldDefinitionId, Type, MatterCustomFieldGroupId, ReferenceCode, DisplayOrder, Subject, IsRequired, IsDeleted, Usage);
			INSERT INTO MatterCustomFieldDefinition VALUES (10, 7, 3, 'DOB', 1, 'Date of birth', 0, 0, 0), (11, 8, 4, 'COL', 2, 'Colour', 0, 0, 0);
			CREATE TABLE MatterCustomFieldPreset (PresetId, MatterCustomFieldDefinitionId, PresetReferenceCode, SelectionPreview, IsDeleted);
			INSERT INTO MatterCustomFieldPreset VALUES (20, 11, 'R', 'Red;Crimson', 0), (21, 11, 'B', 'Blue', 0);
			CREATE TABLE MatterCustomFieldValue (MatterIdColumn, MatterCustomFieldDefinitionId, Value, IsDeleted);
			INSERT INTO MatterCustomFieldValue VALUES ('M1', 10, '20251030', 0), ('M1', 11, 'R', 0), ('M2', 10, '20251332', 0), ('M2', 11, 'B', 0);
			CREATE TABLE Actions (MatterID, ActionTypeID, Description, CorrLocation, Date, Time, ParticipantRoleID, Typist,
				SentDate, RecvdDate, Subject, FromDetails, ToDetails, CCDetails, BCCDetails);
			INSERT INTO Actions VALUES
				('M1', 'A', 'Letter to client', 'AB12-DOC', '2024-03-01', '14:30:00', 'R1', 'AL', NULL, NULL, '', '', '', '', ''),
				('M1', 'B', 'Phone call', 'XY-TXT', '2024-03-02', '09:00:00', 'R1', 'AL', NULL, NULL, 'Call', '', '', '', ''),
				('M2', 'A', 'Court order', 'CD34-PDF', '2024-03-03', '10:00:00', 'R2', 'AL', NULL, NULL, '', '', '', '', ''),
				('M2', 'B', 'Meeting', 'ZZ-TXT', '2024-03-04', '11:00:00', 'R2', 'AL', NULL, NULL, 'Met', '', '', '', '');
			""";
		Command.ExecuteNonQuery();

		// The stored letter lies under folders made of its code's first three character pairs.
		var Letter = Path.Combine(Documents, "AB", "12", "-D", "AB12-DOC.DOC");
		Directory.CreateDirectory(Path.GetDirectoryName(Letter)!);
		File.WriteAllText(Letter, "Dear Cy");
		var Order = Path.Combine(Documents, "CD", "34", "-P", "CD34-PDF.PDF");
		Directory.CreateDirectory(Path.GetDirectoryName(Order)!);
		File.WriteAllText(Order, "Ordered");
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		Directory.Delete(Documents, true);
	}

	private sealed class Database : Legacy.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => Legacy.Contact.ListAsync(Connection, Type, "main", Token) },
				{ (Connection, Type, Token) => Legacy.History.ListAsync(Connection, Type, "main", Token) },
				{ (Connection, Type, Token) => new[] { new Legacy.User { Id = "U1", UserName = "alee", Email = "ann@lee.test" }, new Legacy.User { Id = "U2", UserName = "bray", Email = "bob@ray.test" } }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[] { new Legacy.PracticeArea { Id = 5, Subject = "Family" }, new Legacy.PracticeArea { Id = 6, Subject = "Probate" } }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[] { new Legacy.ParticipantRole { Id = "R1", Subject = "Client" }, new Legacy.ParticipantRole { Id = "R2", Subject = "Opponent" } }.ToAsyncEnumerable() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private Module.MigrationEngineOptions Options => EngineRun.EveryInclude(new Module.MigrationEngineOptions
	{
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_DocumentContent_RootPath = new() { Enabled = true, Value = Documents },
	});

	[Fact]
	public async Task Extract_ContactsMattersFieldsAndHistory()
	{
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database, SchemaDetector = new() { Connection = Options.Target_Database } });

		using var Context = Store.Connect();
		Assert.Equal([("U1", "alee"), ("U2", "bray")], (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.UserName)));
		Assert.Equal([("5", "Family"), ("6", "Probate")], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject)));

		// A row with forenames is a person; one without (the mistake) is a company, and a deleted
		// one is archived.
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.FirstName, x.Final.LastName, x.Final.Status));
		Assert.Equal([("1", ContactPacketKind.Person, "Cy", "Dow", PacketStatus.Active), ("2", ContactPacketKind.Company, "Unknown", "Unknown", PacketStatus.Archived)], Contacts);
		// The address keeps both street lines, its city and county.
		Assert.Equal([("1 High St", "Flat 2", "Leeds", "Yorks", "1")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.Street1, x.Final.Street2, x.Final.City, x.Final.Region, x.Final.Parent.Id)));
		Assert.Equal([("555-0100", "1"), ("555-0101", "1")], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.PhoneNumber, x.Final.Parent.Id)).Order());
		Assert.Equal([("cy@dow.test", "1")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)));

		// The deleted matter is left out; the client is the participant whose role names a client,
		// also beside a participant whose role is unknown.
		Assert.Equal([("M1", "1", "5"), ("M2", "2", "6")], (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ClientContact.Id, x.Final.PracticeArea.Id)));
		Assert.Equal([("M1", "1", "Client"), ("M1", "2", "Opponent"), ("M2", "2", "Client"), ("M2", "2", "R9")], (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)).Order());

		// Each field sits in its group; a date value is read as year, month and day; a picklist
		// value points at its preset. A date that is no day keeps its text.
		Assert.Equal([("10", "Date of birth", "3"), ("11", "Colour", "4")], (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync())
			.Join(await Context.DbSet<CustomFieldCategoryParticipatingEntityPacket>().ToListAsync(), x => x.Id, x => x.Final.Participant.Id, (x, y) => (x.Id, x.Final.Subject, y.Final.CustomFieldCategory.Id)).Order());
		Assert.Equal(["Court", "Personal"], (await Context.DbSet<CustomFieldCategoryPacket>().ToListAsync()).Select(x => x.Final.Subject).Order());
		Assert.Equal([("Blue", Frame.AggregateId("11", "21")), ("Red", Frame.AggregateId("11", "20"))], (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Id)).Order());
		Assert.Equal([("M1", "10", "2025-10-30"), ("M1", "11", Frame.AggregateId("11", "20")), ("M2", "10", "20251332"), ("M2", "11", Frame.AggregateId("11", "21"))],
			(await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value[..Math.Min(10, x.Final.Value.Length)])).Order());

		// An entry whose file is stored becomes a document in its role's folder, dated by its date
		// and time, with the file's bytes; the others become notes, beside the contacts' notes.
		var Documents = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("Letter to client", "DOC", "/Client/", "M1", new DateTime(2024, 3, 1, 14, 30, 0)), ("Court order", "PDF", "/Opponent/", "M2", new DateTime(2024, 3, 3, 10, 0, 0))],
			Documents.Select(x => (x.Final.File.Name, x.Final.File.Extension, x.Final.Folder.RelativePath, x.Final.Parent.Id, x.Final.Created.At!.Value.DateTime)));
		Assert.Equal([(Documents[0].Id, "Dear Cy"), (Documents[1].Id, "Ordered")], (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.DocumentFile.Id, File.ReadAllText(x.Final.Content.FromPath))));
		Assert.Equal([("1", "Met in May"), ("2", ""), ("M1", "Phone call"), ("M2", "Meeting")], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Description.Text)).Order());
	}
}
