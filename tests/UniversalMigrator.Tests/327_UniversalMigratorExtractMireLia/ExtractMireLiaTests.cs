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
/// the test builds with the user, user type, contact, matter communication and rate class ↔ matter
/// tables that its queries name, and a memo table under the name that the text table gives. Rate
/// classes, whose table and column names are in a text table, are handed as rows. Unserved: the
/// kinds whose table, column and query names are in text tables that are not in this repository
/// (matters, calendar, codes, documents, activity times, notes, matter staff): their reading fails
/// on the test's database.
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
			INSERT INTO Users VALUES (4, 'AL', 'ATT', 1, '', 'alee', 'Ann Lee', 250, '', '', '555-0101', '', '', 'ann@lee.test', NULL, NULL, NULL, NULL),
				(5, 'BK', 'XYZ', 1, '', 'bkay', 'Bo Kay', 150, 'std', '', '', '', '', 'bo@kay.test', NULL, NULL, NULL, NULL);
			CREATE TABLE UserTypes (ID, USER_TYPE, DESCRIPTION);
			INSERT INTO UserTypes VALUES (1, 'ATT', 'Attorney');
			CREATE TABLE [Matter Comms] (id, matter_id, Subject, DateFrom, Sender, CommTo, CommCC, CommCCO, CommAttachments, CreatedAt, CreatedBy, UpdatedAt, UpdatedBy);
			INSERT INTO [Matter Comms] VALUES (30, 12, 'Offer', '2024-03-01 09:00:00', 'ann@lee.test', 'bo@x.test;cy@x.test;bo@x.test', 'cy@x.test', 'dee@x.test', '/mail/offer.pdf', NULL, 'al', NULL, NULL),
				(31, 13, 'Reply', '2024-03-02 09:00:00', 'bo@kay.test', 'eve@x.test', '', '', '/mail/offer.pdf,/mail/terms.txt', NULL, 'bk', NULL, NULL);
			CREATE TABLE CONTACT (IDX, CREF, CTGY, PRFX, CSAL, TTL, NAM, FNM, MNM, LNM, SUFX, COMP, ADD_1, ADD_2, ADD_CTY, ADD_ST, ADD_ZIP,
				BIRTH_ADD_1, BIRTH_ADD_2, BIRTH_ADD_CTY, BIRTH_ADD_ST, BIRTH_ADD_ZIP, MAIL_ADD_1, MAIL_ADD_CTY, MAIL_ADD_ST, MAIL_ADD_ZIP,
				EADD, PH1, PH2, CEL, FAX, NTE, SSN, BIRTH_DT, DATHDT, BAR_NO, TAXID, RACE, SEX, HAIR, HGT, WGT, EYES, OFF_RT, CDTE, CUSR, RDTE, RUSR);
			INSERT INTO CONTACT VALUES
				(70, 'C70', 'CL', 'Ms', 'Jo', 'Nurse', 'Jo Park', 'Jo', '', 'Park', '', 'Mercy', '1 Elm St', '', 'Salem', 'OR', '97301',
				 '', '', '', '', '', '1 Elm St', 'Salem', 'OR', '97301', 'jo@park.test', '555-0170', '', '555-0171', '', 'Prefers mail', '', '1980-05-06', NULL, '', '', '', 'F', '', '', '', '', '', '2024-01-02 10:00:00', 'AL', NULL, 'zz'),
				(71, 'C71', 'CO', 'Mr', '', '', '', '', '', '', 'Jr', 'Acme Co', '', '', '', '', '',
				 '', '', '', '', '', '', '', '', '', 'info@acme.test', '', '', '', '555-0179', '', '', NULL, NULL, '', '12-345', '', '', '', '', '', '', '', NULL, 'BK', NULL, NULL);
			CREATE TABLE Rateclassrelatedmatter (ID, MATTER_ID, RATE_CODE_ATTORNEY_ID, RATE_CODE_PARALEGAL_ID, RATE_CODE_INVESTOR_ID, RATE_CODE_OTHER_ID, CREATED_AT, CREATED_BY, UPDATED_AT, UPDATED_BY);
			INSERT INTO Rateclassrelatedmatter VALUES (1, 12, '1', '2', '', '', NULL, 'AL', NULL, NULL), (2, 13, '2', '', '', '', NULL, 'BK', NULL, NULL);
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
				{ (Connection, Type, Token) => new Legacy.RateClass[]
				{
					new() { Id = 1, ReferenceCode = "STD", Description = "Standard", Created_At = null, Created_By = "AL", Updated_At = null, Updated_By = null },
					new() { Id = 2, ReferenceCode = "LOW", Description = "Reduced", Created_At = null, Created_By = "BK", Updated_At = null, Updated_By = null },
				}.ToAsyncEnumerable() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_UsersContactsRateClassesAndCommunications()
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
		// A user without a title takes its user type's description, or the type's code where no user
		// type has it; a user's rate class code finds its rate class whatever its case.
		Assert.Equal([("4", "AL", "Ann Lee", "Attorney", "555-0101"), ("5", "BK", "Bo Kay", "XYZ", "")],
			(await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.FullName, x.Final.Title, x.Final.Phone)));
		Assert.Equal([("5", "1", 150m)], (await Context.DbSet<RateClassParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.RateClass.Id, x.Final.HourlyRate)));
		Assert.Equal([("1", "STD", "4"), ("2", "LOW", "5")], (await Context.DbSet<RateClassPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Created.By.Id)));
		// Each filled rate slot of a matter's row assigns that rate class to the matter.
		Assert.Equal([("1", "12"), ("2", "12"), ("2", "13")], (await Context.DbSet<RateClassAssignedToEntityPacket>().ToListAsync()).Select(x => (x.Final.RateClass.Id, x.Final.AssignedTo.Id)).Order());

		// A contact with no first, middle or last name is an organisation under its company name; a
		// creator or updater code that names no user stays as the code.
		Assert.Equal([("70", ContactPacketKind.Natural, "Jo Park", "Ms", "4", "zz"), ("71", ContactPacketKind.Legal, "Acme Co", "", "5", "")],
			(await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.FullName, x.Final.Prefix, x.Final.Created.By.Id, x.Final.Updated.By.Id)));
		Assert.Equal([("70", "jo@park.test"), ("71", "info@acme.test")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());
		Assert.Equal([("70", "555-0170", PhoneAddressPacketKind.Plain), ("70", "555-0171", PhoneAddressPacketKind.Plain), ("71", "555-0179", PhoneAddressPacketKind.Fax)],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber, x.Final.Kind)).Order());
		// The mailing address equal to the home address is written once.
		Assert.Equal([("70", "1 Elm St", "Salem")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Street1, x.Final.City)));
		Assert.Equal([("70", "Prefers mail")], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Description.Text)));
		Assert.Equal([("70", "Birth_Date", "1980-05-06"), ("70", "Employer_Name", "Mercy"), ("70", "Gender", "F"), ("70", "Job_Title", "Nurse"), ("71", "Tax_IdentificationNumber", "12-345")],
			(await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value)).Order());

		// The mail carries its memo; the memo's line with a matter prefix makes a second
		// communication, its id ending in the prefix in hexadecimal.
		var Mails = (await Context.DbSet<CommunicationPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("30", "30", "Offer", CommunicationPacketKind.Email), ($"30-{Convert.ToHexString("Part1"u8)}", "42", "Matter 42 in Smith purchase", CommunicationPacketKind.Unknown),
				("31", "31", "Reply", CommunicationPacketKind.Email)],
			Mails.Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject, x.Final.Kind)));
		Assert.StartsWith("Terms agreed.", Mails[0].Final.Body.Text);

		// With the e-mail address switch on, the addresses of every role (To, CC and the blind copy,
		// once each) are the mail's addressees, and the sender's role, which goes into the
		// description with them, makes no participating user.
		Assert.Equal([("30", "bo@x.test"), ("30", "cy@x.test"), ("30", "dee@x.test"), ("31", "eve@x.test")],
			(await Context.DbSet<CommunicationParticipatingEmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.Participant.Email)).Order());
		Assert.Empty(await Context.DbSet<CommunicationParticipatingEntityPacket>().ToListAsync());
		Assert.Equal([("30", "12"), ("31", "13")], (await Context.DbSet<CommunicationRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.RelatedTo.Id)).Order());

		// Each attachment is a document file with one current version read from its path; the file
		// that both mails list is stored once and linked to each.
		Assert.Equal([("/mail/offer.pdf-DocumentFile", "offer", "pdf"), ("/mail/terms.txt-DocumentFile", "terms", "txt")],
			(await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension)));
		Assert.Equal([("/mail/offer.pdf-DocumentFile", "/mail/offer.pdf", PacketStatus.Current), ("/mail/terms.txt-DocumentFile", "/mail/terms.txt", PacketStatus.Current)],
			(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).Select(x => (x.Final.DocumentFile.Id, x.Final.Content.FromPath, x.Final.Status)).Order());
		Assert.Equal([("/mail/offer.pdf-DocumentFile", "30"), ("/mail/offer.pdf-DocumentFile", "31"), ("/mail/terms.txt-DocumentFile", "31")],
			(await Context.DbSet<CommunicationRelatedDocumentFilePacket>().ToListAsync()).Select(x => (x.Final.DocumentFile.Id, x.Final.Communication.Id)).Order());
	}
}
