using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.MireLia;
using Legacy = UniversalMigrator.Extract.MireLia.Legacy;

namespace UniversalMigrator.Tests.Extract.MireLia;

/// <summary>
/// The MireLia extractor through its engine's phases with every include on, over a SQLite database
/// the test builds with the user, user type and matter communication tables that its queries name,
/// and a memo table under the name that the text table gives. Unserved: the kinds whose table,
/// column and query names are in text tables that are not in this repository (matters, calendar,
/// codes, documents, activity times, rate classes and their matters, notes, matter staff): their
/// reading fails on the test's database; the rate classes are handed as no rows. Contacts, whose
/// query is in the code, are not yet served here.
/// </summary>
public sealed class ExtractMireLiaTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"mirelia-{Guid.NewGuid():N}.sqlite");

	public ExtractMireLiaTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE Users (ID, REF_CODE, USER_TYPE, ACTIVE, TITLE, USER_NAME, NAME_FULL, RATE, RATE_CLASS, GEN_PHONE_1, GEN_PHONE_2, GEN_PHONE_3, GEN_PHONE_4, GEN_EMAIL, CREATED_AT, CREATED_BY, UPDATED_AT, UPDATED_BY);
			INSERT INTO Users VALUES (4, 'AL', 'ATT', 1, '', 'alee', 'Ann Lee', 250, '', '', '555-0101', '', '', 'ann@lee.test', NULL, NULL, NULL, NULL);
			CREATE TABLE UserTypes (ID, USER_TYPE, DESCRIPTION);
			INSERT INTO UserTypes VALUES (1, 'ATT', 'Attorney');
			CREATE TABLE [Matter Comms] (id, matter_id, Subject, DateFrom, Sender, CommTo, CommCC, CommCCO, CommAttachments, CreatedAt, CreatedBy, UpdatedAt, UpdatedBy);
			INSERT INTO [Matter Comms] VALUES (30, 12, 'Offer', '2024-03-01 09:00:00', 'ann@lee.test', 'bo@x.test;cy@x.test;bo@x.test', 'cy@x.test', 'dee@x.test', '/mail/offer.pdf', NULL, 'al', NULL, NULL);
			CREATE TABLE Memo (Id, TableName, Name, Parent_Id, Description);
			INSERT INTO Memo VALUES (1, '', '', 30, 'Terms agreed.
			Part142 Smith purchase
			Regards');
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
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.RateClass>() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_UsersAndCommunications()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Target_TimeZone = new() { Enabled = true, Value = "America/New_York" },
		});
		// The queries of the other kinds name tables and columns in text tables that are not in this
		// repository, so their reading fails on the test's database.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException, new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// A user without a title takes its user type's description.
		var User = Assert.Single(await Context.DbSet<UserPacket>().ToListAsync());
		Assert.Equal(("4", "AL", "Ann Lee", "Attorney", "555-0101"), (User.Id, User.Final.ReferenceCode, User.Final.FullName, User.Final.Title, User.Final.Phone));

		// The mail carries its memo; the memo's line with a matter prefix makes a second
		// communication, its id ending in the prefix in hexadecimal.
		var Mails = (await Context.DbSet<CommunicationPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("30", "30", "Offer", CommunicationPacketKind.Email), ($"30-{Convert.ToHexString("Part1"u8)}", "42", "Matter 42 in Smith purchase", CommunicationPacketKind.Unknown)],
			Mails.Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject, x.Final.Kind)));
		Assert.StartsWith("Terms agreed.", Mails[0].Final.Body.Text);

		// With the e-mail address switch on, the addresses of every role (To, CC and the blind copy,
		// once each) are the mail's addressees, and the sender's role, which goes into the
		// description with them, makes no participating user.
		Assert.Equal(["bo@x.test", "cy@x.test", "dee@x.test"], (await Context.DbSet<CommunicationParticipatingEmailAddressPacket>().ToListAsync()).Select(x => x.Final.Participant.Email).Order());
		Assert.Empty(await Context.DbSet<CommunicationParticipatingEntityPacket>().ToListAsync());
		Assert.Equal(["12"], (await Context.DbSet<CommunicationRelatedEntityPacket>().ToListAsync()).Select(x => x.Final.RelatedTo.Id));

		// The attachment is a document file of the mail with one current version read from its path.
		var File = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("/mail/offer.pdf-DocumentFile", "offer", "pdf"), (File.Id, File.Final.File.Name, File.Final.File.Extension));
		var Version = Assert.Single(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		Assert.Equal((File.Id, "/mail/offer.pdf", PacketStatus.Current), (Version.Final.DocumentFile.Id, Version.Final.Content.FromPath, Version.Final.Status));
		Assert.Equal([(File.Id, "30")], (await Context.DbSet<CommunicationRelatedDocumentFilePacket>().ToListAsync()).Select(x => (x.Final.DocumentFile.Id, x.Final.Communication.Id)));
	}
}
