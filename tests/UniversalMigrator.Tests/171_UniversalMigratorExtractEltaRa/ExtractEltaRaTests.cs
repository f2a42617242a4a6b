using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Extract.EltaRa.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.EltaRa;

namespace UniversalMigrator.Tests.Extract.EltaRa;

/// <summary>
/// The EltaRa extractor. The offices and matter actions are read by their own queries from a SQLite
/// database the test builds; the users, contacts and their notes and outcomes are read by queries
/// in a text table that is not in this repository, so their rows are put in place of those queries.
/// </summary>
public sealed class ExtractEltaRaTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"eltara-{Guid.NewGuid():N}.sqlite");

	public ExtractEltaRaTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE offices (id, subject);
			INSERT INTO offices VALUES (3, 'North'), (4, 'South');
			CREATE TABLE matter_actions (id, contact_id, matter_id, user_id, issue_type_1, issue_type_2, action_type_1, email_to,
				notes_now, notes_next, notes_social, notes_spiritual, start_at, created_at, updated_at, created_by, updated_by);
			INSERT INTO matter_actions VALUES ('60', 'C1', 'M1', 7, 'Housing', '', 'Call', '', 'Called landlord', '', 'Lives alone', '', '2024-03-01', '2024-03-01', NULL, 7, 0),
				('61', 'C2', 'M2', 8, 'Work', 'Benefits', '', '', '', 'Apply again', '', 'Hopeful', '2024-03-02', '2024-03-02', NULL, 8, 0);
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
		private static IAsyncEnumerable<T> Rows<T>(params T[] Rows) => Rows.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (_, _, _) => Rows(new User
				{
					Id = 7, OfficeSubject = "North", FirstName = "Ann", LastName = "Lee", Email = "ann@lee.test", Note = "", IsActive = false,
					Address_Street1 = "", Address_City = "", Address_Region = "", Address_PostalCode = "", Phone1 = "555-0100", Phone2 = "",
					Created_By = null, Updated_By = null, Created_At = null, Updated_At = null,
				}, new User
				{
					// The harmless mistake: an office that the offices table does not hold.
					Id = 8, OfficeSubject = "West", FirstName = "Cal", LastName = "Fox", Email = "cal@fox.test", Note = "", IsActive = true,
					Address_Street1 = "", Address_City = "", Address_Region = "", Address_PostalCode = "", Phone1 = "", Phone2 = "555-0109",
					Created_By = null, Updated_By = null, Created_At = null, Updated_At = null,
				}) },
				{ (_, _, _) => Rows(new Contact
				{
					Id = "C1", DisplayNumber = 12, FirstName = "Bo", LastName = "Ray", Email = "bo@ray.test", Phone1 = "", Phone2 = "555-0111", Phone3 = null,
					Address_Street1 = "1 Main St", Address_City = "Austin", Address_Region = "TX", Address_PostalCode = "78701", Address_Country = "US", Note = "Prefers mail",
					Created_By = 7, Updated_By = 0, Created_At = new(2024, 1, 2), Updated_At = null,
				}, new Contact
				{
					Id = "C2", DisplayNumber = 13, FirstName = "Di", LastName = "Cox", Email = null, Phone1 = "555-0121", Phone2 = null, Phone3 = "555-0123",
					Address_Street1 = "2 Elm St", Address_City = "Dallas", Address_Region = "", Address_PostalCode = "", Address_Country = "", Note = "",
					Created_By = 8, Updated_By = 8, Created_At = new(2024, 1, 3), Updated_At = new(2024, 1, 4),
				}) },
				{ (_, _, _) => Rows(new ContactNote { Id = 40, ContactId = "C1", Description = "Intake done", Created_By = 7, Updated_By = null, Created_At = null, Updated_At = null },
					new ContactNote { Id = 41, ContactId = "C2", Description = "Follow up", Created_By = 8, Updated_By = null, Created_At = null, Updated_At = null }) },
				{ (_, _, _) => Rows(new ContactOutcome { Id = 50, ContactId = "C1", Type = "Housed", Description = "Moved in", Created_By = null, Updated_By = null, Created_At = null, Updated_At = null },
					new ContactOutcome { Id = 51, ContactId = "C2", Type = "", Description = "Found work", Created_By = null, Updated_By = null, Created_At = null, Updated_At = null }) },
			};
			// The offices and matter actions keep their own readers.
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private Module.MigrationEngineOptions Options => EngineRun.EveryInclude(new Module.MigrationEngineOptions
	{
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
	});

	[Fact]
	public async Task Extract_UsersContactsNotesAndMatterActions()
	{
		var Options = this.Options;
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// An inactive user is out of use; an office is found by the subject its user holds, and a
		// subject that no office has gives no office link.
		Assert.Equal([("7", "Lee", "ann@lee.test", PacketStatus.Unimplemented), ("8", "Fox", "cal@fox.test", PacketStatus.Implemented)],
			(await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.LastName, x.Final.Email, x.Final.Status)));
		Assert.Equal([(SourceColumns.Source__OfficeId.PrefixId(3), "7")],
			(await Context.DbSet<OfficeParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Office.Id, x.Final.Participant.Id)));

		Assert.Equal([("C1", "Bo Ray", "12"), ("C2", "Di Cox", "13")], (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FullName, x.Final.ReferenceCode)));
		// A contact without an e-mail gets no e-mail address.
		Assert.Equal([("bo@ray.test", "C1")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)));
		// Of the three phone slots only those with a number make a packet.
		Assert.Equal([("C1", 2, "555-0111"), ("C2", 1, "555-0121"), ("C2", 3, "555-0123")],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.DisplayOrder, x.Final.PhoneNumber)).Order());
		Assert.Equal([("Austin", "C1"), ("Dallas", "C2")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.City, x.Final.Parent.Id)).Order());

		// The contacts' own notes (a blank one makes none), their note rows, their outcomes and the
		// matter actions' four note fields.
		var Notes = (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.Description.GetText(), x.Final.Parent.Id)).OrderBy(x => x.Item2).ToList();
		Assert.Equal(
		[
			("Work - Benefits", $"Apply again{Environment.NewLine}Hopeful", "M2"),
			("Housing - Call", $"Called landlord{Environment.NewLine}Lives alone", "M1"),
			("", "Follow up", "C2"),
			("", "Found work", "C2"),
			("", "Intake done", "C1"),
			("Housed", "Moved in", "C1"),
			("", "Prefers mail", "C1"),
		], Notes);
	}
}
