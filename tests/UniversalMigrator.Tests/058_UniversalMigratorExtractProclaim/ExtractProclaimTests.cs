using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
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
			INSERT INTO Matter VALUES (1, 'M1', 5, 0), (2, 'M9', 5, 1);
			CREATE TABLE MatterParticipatingContact (Id, MatterIdColumn, ParticipantRoleIdColumn, ContactIdColumn, MatterCustomFieldDefinitionId, IsDeleted);
			INSERT INTO MatterParticipatingContact VALUES (1, 'M1', 'R2', 2, 0, 0), (2, 'M1', 'R1', 1, 0, 0);
			CREATE TABLE MatterCustomFieldGroup (MatterCustomFieldGroupId, GroupSubject, GroupDisplayOrder, IsDeleted);
			INSERT INTO MatterCustomFieldGroup VALUES (3, 'Personal', 1, 0);
			CREATE TABLE MatterCustomFieldDefinition (MatterCustomFieldDefinitionId, Type, MatterCustomFieldGroupId, ReferenceCode, DisplayOrder, Subject, IsRequired, IsDeleted, Usage);
			INSERT INTO MatterCustomFieldDefinition VALUES (10, 7, 3, 'DOB', 1, 'Date of birth', 0, 0, 0), (11, 8, 3, 'COL', 2, 'Colour', 0, 0, 0);
			CREATE TABLE MatterCustomFieldPreset (PresetId, MatterCustomFieldDefinitionId, PresetReferenceCode, SelectionPreview, IsDeleted);
			INSERT INTO MatterCustomFieldPreset VALUES (20, 11, 'R', 'Red;Crimson', 0);
			CREATE TABLE MatterCustomFieldValue (MatterIdColumn, MatterCustomFieldDefinitionId, Value, IsDeleted);
			INSERT INTO MatterCustomFieldValue VALUES ('M1', 10, '20251030', 0), ('M1', 11, 'R', 0);
			CREATE TABLE Actions (MatterID, ActionTypeID, Description, CorrLocation, Date, Time, ParticipantRoleID, Typist,
				SentDate, RecvdDate, Subject, FromDetails, ToDetails, CCDetails, BCCDetails);
			INSERT INTO Actions VALUES
				('M1', 'A', 'Letter to client', 'AB12-DOC', '2024-03-01', '14:30:00', 'R1', 'AL', NULL, NULL, '', '', '', '', ''),
				('M1', 'B', 'Phone call', 'XY-TXT', '2024-03-02', '09:00:00', 'R1', 'AL', NULL, NULL, 'Call', '', '', '', '');
			""";
		Command.ExecuteNonQuery();

		// The stored letter lies under folders made of its code's first three character pairs.
		var Letter = Path.Combine(Documents, "AB", "12", "-D", "AB12-DOC.DOC");
		Directory.CreateDirectory(Path.GetDirectoryName(Letter)!);
		File.WriteAllText(Letter, "Dear Cy");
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
				{ (Connection, Type, Token) => new[] { new Legacy.User { Id = "U1", UserName = "alee", Email = "ann@lee.test" } }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[] { new Legacy.PracticeArea { Id = 5, Subject = "Family" } }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[] { new Legacy.ParticipantRole { Id = "R1", Subject = "Client" }, new Legacy.ParticipantRole { Id = "R2", Subject = "Opponent" } }.ToAsyncEnumerable() },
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
		Include_User = new() { Include = true },
		Include_PracticeArea = new() { Include = true },
		Include_Contact = new() { Include = true },
		Include_ContactPostalAddress = new() { Include = true },
		Include_ContactPhoneNumber = new() { Include = true },
		Include_Matter = new() { Include = true },
		Include_MatterNote = new() { Include = true },
		Include_MatterParticipatingContact = new() { Include = true },
		Include_MatterCustomFieldCategory = new() { Include = true },
		Include_MatterCustomFieldDefinition = new() { Include = true },
		Include_MatterCustomFieldPreset = new() { Include = true },
		Include_MatterCustomFieldValue = new() { Include = true },
		Include_DocumentFile = new() { Include = true },
		Include_DocumentFileVersion_Latest = new() { Include = true },
		Include_DocumentContent_RootPath = new() { Enabled = true, Value = Documents },
	};

	[Fact]
	public async Task Extract_ContactsMattersFieldsAndHistory()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(), x => x.RegisterType<Database>().As<Legacy.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.PracticeAreaAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterParticipatingContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterCustomFieldGroupAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterCustomFieldDefinitionAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterCustomFieldPresetAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterCustomFieldValueAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.HistoryAgent>()));

		using var Context = Store.Connect();
		Assert.Equal([("U1", "alee")], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.UserName)));
		Assert.Equal([("5", "Family")], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)));

		// A row with forenames is a person; one without is a company, and a deleted one is archived.
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.FirstName, x.Final.LastName, x.Final.Status));
		Assert.Equal([("1", ContactPacketKind.Person, "Cy", "Dow", PacketStatus.Active), ("2", ContactPacketKind.Company, "Unknown", "Unknown", PacketStatus.Archived)], Contacts);
		// The address keeps both street lines, its city and county.
		Assert.Equal([("1 High St", "Flat 2", "Leeds", "Yorks")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.Street1, x.Final.Street2, x.Final.City, x.Final.Region)));
		Assert.Equal(["555-0100", "555-0101"], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => x.Final.PhoneNumber).Order());

		// The deleted matter is left out; the client is the participant whose role names a client.
		Assert.Equal([("M1", "1", "5")], (await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ClientContact.Id, x.Final.PracticeArea.Id)));
		Assert.Equal([("1", "Client"), ("2", "Opponent")], (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.Participant.Role)).Order());

		// A date value is read as year, month and day; a picklist value points at its preset.
		Assert.Equal([("10", "2025-10-30"), ("11", Frame.AggregateId("11", "20"))],
			(await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.CustomFieldDefinition.Id, x.Final.Value[..Math.Min(10, x.Final.Value.Length)])).Order());
		Assert.Equal([("Red", Frame.AggregateId("11", "20"))], (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Id)));

		// The entry whose file is stored becomes a document in its role's folder, dated by its date
		// and time; the other becomes a note.
		var Document = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("Letter to client", "DOC", "/Client/", "M1", new DateTime(2024, 3, 1, 14, 30, 0)), (Document.Final.File.Name, Document.Final.File.Extension, Document.Final.Folder.RelativePath, Document.Final.Parent.Id, Document.Final.Created.At!.Value.DateTime));
		Assert.Equal([Document.Id], (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).Select(x => x.Final.DocumentFile.Id));
		Assert.Equal([("Call", "M1")], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.Parent.Id)));
	}
}
