using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.ZalroRio;
using Legacy = UniversalMigrator.Extract.ZalroRio.Legacy;

namespace UniversalMigrator.Tests.Extract.ZalroRio;

/// <summary>
/// The ZalroRio extractor over a SQLite database the test builds with the tables its queries name
/// (users, calendar entries and their attendees, whose table and column names are their own names
/// in a text table not in this repository). The document queries name tables in other databases,
/// which SQLite cannot reach, so the document rows are handed to the database in place of them.
/// </summary>
public sealed class ExtractZalroRioTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"zalrorio-{Guid.NewGuid():N}.sqlite");

	public ExtractZalroRioTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE users (Id, ContactId, UserCategoryId, IsActive, IsUser, FullName, ReferenceCode);
			INSERT INTO users VALUES (7, 0, 0, 0, 1, 'Ann Lee', 'AL');
			CREATE TABLE CALENDAR (ID, MATTER_ID, CATEGORY_ID, LOCATION, SUBJECT, DESCRIPTION, DATEFROM, DATETILL, PRIORITY, REMINDER, PRIVATE, ORGANIZER, CREATED_BY_ID, UPDATED_AT);
			INSERT INTO CALENDAR VALUES (50, 3, 0, 'Court', 'Hearing', '', '2024-03-01 09:00:00', '2024-03-01 10:00:00', 0, '2024-03-01 08:00:00', 0, NULL, 7, '2024-02-01');
			CREATE TABLE TableName (RecordFieldId, RecordFieldUserId, RecordFieldCalendarEntryId);
			INSERT INTO TableName VALUES (60, 7, 50), (61, 0, 50);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private static Legacy.DocumentFile Document(long Id, long DocumentId, long CategoryId, string? Subject, string? FilePath) => new()
	{
		Id = Id, DocumentId = DocumentId, MatterId = 3, DocumentCategoryId = CategoryId, UserId = 7, StatusId = 1, FolderId = 11, DisplayOrder = 1,
		Date = new(2024, 3, 2), FilePath = FilePath, Receiptients = ["cy@dow.test", "ed@fox.test"], From = null, Subject = Subject, Description = null,
		Note_1 = "Signed copy", Note_2 = null, Created_At = new(2024, 3, 2), Updated_At = new(2024, 3, 2), Created_ById = 7, Updated_ById = null,
		Header = null, Body = "See attached", UserId_Sender_1 = 7, UserId_Sender_2 = null, PersonId_Sender = null, EmailAddress_Sender = "ann@lee.test",
		EmailAddress_Recipient = "cy@dow.test", UserId_Author = null, CustomDocument_Status_Id = 1,
	};

	private sealed class Database : Module.LegacyDatabase
	{
		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => Rows(Document(100, 1000, 20, "Letter to Cy", "/docs/letter.docx"), Document(101, 1001, 21, "Re: hearing", null)) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.DocumentFileCategory { Id = 20, IsEmail = false, Subjects = ["Letters", "", "", "", "", "", ""] },
					new Legacy.DocumentFileCategory { Id = 21, IsEmail = true, Subjects = ["Mails", "", "", "", "", "", ""] }) },
				{ (Connection, Type, Token) => Rows(new Legacy.DocumentStatus { Id = 1, Subjects = ["Final", "", "", "", "", "", ""] }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.DocumentFolder { Id = 10, ParentFolderId = null, MatterId = 3, DocumentTypeId = null, Subject = "Court" },
					new Legacy.DocumentFolder { Id = 11, ParentFolderId = 10, MatterId = 3, DocumentTypeId = null, Subject = "Hearings" }) },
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
		Include_LanguagePreference = new() { Value = [0] },
		Include_CalendarEntry = new() { Include = true },
		Include_CalendarEntryParticipatingUser = new() { Include = true },
		Include_DocumentFile = new() { Include = true },
		Include_DocumentFileVersion = new(Latest: new() { Include = true }),
		Include_DocumentFileNote = new() { Include = true },
		Include_DocumentFileCustomFieldValue = new() { Include = true },
		Include_Communication = new() { Include = true },
		Include_CommunicationRelatedMatter = new() { Include = true },
		Include_CommunicationRelatedDocumentFile = new() { Include = true },
		Include_CommunicationParticipatingUser = new() { Include = true },
		Include_CommunicationParticipatingEmailAddress = new() { Include = true },
	};

	[Fact]
	public async Task Extract_CalendarAttendeesDocumentsAndMails()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(), x => x.RegisterType<Database>().As<Module.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.CalendarEntryAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.CalendarEntryParticipatingUserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.DocumentFileAgent>()));

		using var Context = Store.Connect();
		// The attendee row without a user makes nothing.
		Assert.Equal(["Hearing"], (await Context.DbSet<CalendarEntryPacket>().ToListAsync()).Select(x => x.Final.Subject));
		Assert.Equal([("50", "7")], (await Context.DbSet<CalendarEntryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Id)));

		// Both documents are files under the document number, in their folder path and matter; the
		// stored one has a version, and the status is a custom field value in the chosen language.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("1000", "Letter to Cy", "docx", "20", "3"), ("1001", "Re: hearing", "", Frame.AggregateId("Email", "Courriels"), "3")],
			Files.Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.DocumentCategory.Id, x.Final.Parent.Id)));
		Assert.All(Files, x => Assert.Equal(FolderNames.JoinFolderName(["Court", "Hearings"]), x.Final.Folder.RelativePath));
		Assert.Equal([("1000", "/docs/letter.docx")], (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).Select(x => (x.Final.DocumentFile.Id, x.Final.Content.FromPath)));
		Assert.Equal(["Final", "Final"], (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => x.Final.Value));
		Assert.Equal(2, (await Context.DbSet<NotePacket>().ToListAsync()).Count);

		// The document of the e-mail category is also a mail, linked to the matter and the file, sent
		// by its user to each recipient once.
		var Mail = Assert.Single(await Context.DbSet<CommunicationPacket>().ToListAsync());
		Assert.Equal(("1001", CommunicationPacketKind.Email, "Re: hearing"), (Mail.Id, Mail.Final.Kind, Mail.Final.Subject));
		Assert.Equal(["3"], (await Context.DbSet<CommunicationRelatedEntityPacket>().ToListAsync()).Select(x => x.Final.RelatedTo.Id));
		Assert.Equal(["1001"], (await Context.DbSet<CommunicationRelatedDocumentFilePacket>().ToListAsync()).Select(x => x.Final.DocumentFile.Id));
		Assert.Equal([("7", CommunicationParticipatingPacketRole.From)], (await Context.DbSet<CommunicationParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.Role)));
		Assert.Equal([("ann@lee.test", CommunicationParticipatingPacketRole.From), ("cy@dow.test", CommunicationParticipatingPacketRole.To), ("ed@fox.test", CommunicationParticipatingPacketRole.To)],
			(await Context.DbSet<CommunicationParticipatingEmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Participant.Email, x.Final.Role)).Order());
	}
}
