using System.Collections.Immutable;
using System.Net.Mail;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.LawBase.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.LawBase;

namespace UniversalMigrator.Tests.Extract.LawBase;

/// <summary>
/// The LawBase extractor. The matters, their profile page, the page 8 contacts and the notes are read
/// by the module's own queries from a SQLite database the test builds; the user and practice-area
/// queries sit in a text table that is not in this repository, so their rows are put in place of
/// those queries.
/// Unserved, their texts not being in this repository (text tables or stored-procedure names) or
/// their tables not in the test's database, so their readers fail on it: the type-of-law
/// practice areas, the contacts (client, page 0 and page 6), the case details, the fees and
/// costs, the invoices, and the calendar with its participants.
/// </summary>
public sealed class ExtractLawBaseTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"lawbase-{Guid.NewGuid():N}.sqlite");

	public ExtractLawBaseTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE Page0_Matter (ID, PracticeArea_ID, CURRENT_STATUS, OPENING_DATE, CLOSING_DATE, clientname, MATTER_NAME, CLIENT_NUMBER, MATTER_NUMBER, RESP_ATTORNEY, PARALEGAL, Deleted_At);
			INSERT INTO Page0_Matter VALUES
				(5, 1, 'Open', '2024-01-02', NULL, 'Bo Ray', 'Ray v. Roe', 'C-9', 'M-5', 'XX', '', NULL),
				(6, 1, 'Open', '2024-01-03', NULL, 'Bo Ray', 'Gone', 'C-9', 'M-6', 'AL', '', '2024-02-01'),
				(7, 2, 'Closed', '2024-01-04', '2024-05-01', 'Cy Fox', 'Fox estate', 'C-8', 'M-7', 'BK', '', NULL);
			CREATE TABLE Page1_MatterData (ID, Matter_ID, OriginatingAtty1, OriginatingAtty2, BillingAtty1, CivilAction, Deleted_At);
			INSERT INTO Page1_MatterData VALUES (50, 5, 'AL', '', 'AL', '24-CV-7', NULL), (51, 7, '', '', '', '24-CV-8', NULL);
			CREATE TABLE Notes_MatterNote (ID, Matter_ID, Author, Type, Memo, Attachment, Due, Complete, Deleted_At);
			INSERT INTO Notes_MatterNote VALUES (70, 5, 'alee', 'Note', '{\rtf1\ansi Called the {\b court}.}', '', '2024-03-01', 0, NULL),
				(71, 7, 'bking', 'Note', '{\rtf1\ansi Filed the will.}', '', '2024-03-02', 1, NULL);
			CREATE TABLE Page8_Contact (Id, MatterId, LName1, LName2, LName3, DefName, FullName, Address1_Line1, Address1_Line2, Address1_City, Address1_Region, Address1_PostalCode, Address2_Line1, Address2_Line2, Address2_City, Address2_Region, Address2_PostalCode, Address3_AllLines);
			INSERT INTO Page8_Contact VALUES (80, 5, '', '', '', '', 'Eve Park', '', '', '', '', '', '', '', '', '', '', '');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// The module's database, with the users, their initials and the practice areas put in place of
	/// their queries; every other record runs its own query.
	/// </summary>
	private sealed class Database : LegacyDatabase
	{
		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (_, _, _) => Rows(new UserProfile_User { Id = 3, Login = "ALee", FullName = "Ann Lee", IsActive = true, EmailAddresses = [new MailAddress("ann@lee.test")] },
					new UserProfile_User { Id = 4, Login = "BKing", FullName = "Ben King", IsActive = true, EmailAddresses = [new MailAddress("ben@king.test")] }) },
				{ (_, _, _) => Rows(new UserName { Initials = "AL", Login = "alee" }, new UserName { Initials = "BK", Login = "bking" }) },
				{ (_, _, _) => Rows(new CaseFileToPracticeArea_PracticeArea { Id = 5, Name = "Family" }, new CaseFileToPracticeArea_PracticeArea { Id = 7, Name = "Probate" }) },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private Module.MigrationEngineOptions Options => EngineRun.EveryInclude(new Module.MigrationEngineOptions
	{
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
	});

	[Fact]
	public async Task Extract_UsersMattersProfilesAndNotes()
	{
		var Options = this.Options;
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException, new Database { Connection = Options.Target_Database });

		var (Ann, Ben) = (Frame.PrefixId("user-profile", 3), Frame.PrefixId("user-profile", 4));
		var (M5, M7) = (Frame.PrefixId("matter", 5), Frame.PrefixId("matter", 7));
		using var Context = Store.Connect();
		Assert.Equal([(Ann, "Ann", "Lee", "ann@lee.test"), (Ben, "Ben", "King", "ben@king.test")], (await Context.DbSet<UserPacket>().OrderBy(x => x.Id).ToListAsync()).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName, x.Final.Email)));
		Assert.Equal(["Family", "Probate"], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => $"{x.Final.Subject}").Order());
		// The deleted matter is not read; the others take the practice area of their case file.
		Assert.Equal([(M5, "M-5", "Family"), (M7, "M-7", "Probate")], (await Context.DbSet<MatterPacket>().OrderBy(x => x.Id).ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.PracticeArea.Id)));
		// Matter 5: the billing attorney's initials on the profile page win over the responsible
		// attorney's (the harmless mistake: "XX" names nobody), and lead through the login to the
		// user; the originating attorney is that user too. Matter 7 has no attorney on its page, so
		// its responsible attorney's initials lead to Ben. The page 8 contact takes part in matter 5.
		Assert.Equal([(M5, Frame.PrefixId("page8", 80), "Contact"), (M5, Ann, CustomFieldDefinitionPacketNames.OriginatingAttorney), (M5, Ann, CustomFieldDefinitionPacketNames.ResponsibleAttorney), (M7, Ben, CustomFieldDefinitionPacketNames.ResponsibleAttorney)],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)).Order());
		// The civil action's definition (and the claim number's, whose values come from the unserved
		// case details); each matter's civil action is a value of it.
		var Definitions = await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync();
		Assert.Equal(2, Definitions.Count);
		Assert.Equal([("24-CV-7", M5), ("24-CV-8", M7)], (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)).Order());
		Assert.All(await Context.DbSet<CustomFieldValuePacket>().ToListAsync(), x => Assert.Contains(Definitions, y => y.Id == x.Final.CustomFieldDefinition.Id));
		// A note's rich text becomes plain text, and its author's login the user who made it.
		Assert.Equal([("Called the court.", M5, Ann), ("Filed the will.", M7, Ben)], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Description.Text.Trim(), x.Final.Parent.Id, x.Final.Created.By.Id)).Order());
		// The page 8 contact is read by its own query.
		Assert.Equal([(Frame.PrefixId("page8", 80), "Eve Park")], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName)));
	}
}
