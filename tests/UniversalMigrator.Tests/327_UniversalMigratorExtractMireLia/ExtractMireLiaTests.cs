using Autofac;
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
/// The MireLia extractor over a SQLite database the test builds with the user, user type and
/// matter communication tables that its queries name, and a memo table under the name that the
/// text table gives; the rate class table is named in a text table that is not in this repository,
/// so no rate classes are handed to the database in its place.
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
		await EngineRun.RunAsync(new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Target_TimeZone = new() { Enabled = true, Value = "America/New_York" },
			Include_User = new() { Include = true },
			Include_Communication = new() { Include = true },
			Include_CommunicationParticipatingUser = new() { Include = true },
			Include_CommunicationRelatedMatter = new() { Include = true },
			Include_CommunicationRelatedDocumentFile = new() { Include = true },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion = new(Latest: new() { Include = true }),
		}, new Module.Localizer(), Store, new RunLog(), x => x.RegisterType<Database>().As<Module.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.CommunicationAgent>()));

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

		// With the e-mail address switch off, only the To and CC addresses (once each) are the
		// mail's addressees, not the blind copy; the sender, entered by the user of code "al" (in
		// another case) whose one address it is, takes part as that user.
		Assert.Equal(["bo@x.test", "cy@x.test"], (await Context.DbSet<CommunicationParticipatingEmailAddressPacket>().ToListAsync()).Select(x => x.Final.Participant.Email).Order());
		var Sender = Assert.Single(await Context.DbSet<CommunicationParticipatingEntityPacket>().ToListAsync());
		Assert.Equal(("30", "4", CommunicationParticipatingPacketRole.From, "ann@lee.test"), (Sender.Final.Communication.Id, Sender.Final.Participant.Id, Sender.Final.Role, Sender.Final.Participant.Kind));
		Assert.Equal(["12"], (await Context.DbSet<CommunicationRelatedEntityPacket>().ToListAsync()).Select(x => x.Final.RelatedTo.Id));

		// The attachment is a document file of the mail with one current version read from its path.
		var File = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("/mail/offer.pdf-DocumentFile", "offer", "pdf"), (File.Id, File.Final.File.Name, File.Final.File.Extension));
		var Version = Assert.Single(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		Assert.Equal((File.Id, "/mail/offer.pdf", PacketStatus.Current), (Version.Final.DocumentFile.Id, Version.Final.Content.FromPath, Version.Final.Status));
		Assert.Equal([(File.Id, "30")], (await Context.DbSet<CommunicationRelatedDocumentFilePacket>().ToListAsync()).Select(x => (x.Final.DocumentFile.Id, x.Final.Communication.Id)));
	}
}
