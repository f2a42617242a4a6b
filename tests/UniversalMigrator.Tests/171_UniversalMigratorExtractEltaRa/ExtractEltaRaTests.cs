using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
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
			INSERT INTO offices VALUES (3, 'North');
			CREATE TABLE matter_actions (id, contact_id, matter_id, user_id, issue_type_1, issue_type_2, action_type_1, email_to,
				notes_now, notes_next, notes_social, notes_spiritual, start_at, created_at, updated_at, created_by, updated_by);
			INSERT INTO matter_actions VALUES ('60', 'C1', 'M1', 7, 'Housing', '', 'Call', '', 'Called landlord', '', 'Lives alone', '', '2024-03-01', '2024-03-01', NULL, 7, 0);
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
				}) },
				{ (_, _, _) => Rows(new Contact
				{
					Id = "C1", DisplayNumber = 12, FirstName = "Bo", LastName = "Ray", Email = "bo@ray.test", Phone1 = "", Phone2 = "555-0111", Phone3 = null,
					Address_Street1 = "1 Main St", Address_City = "Austin", Address_Region = "TX", Address_PostalCode = "78701", Address_Country = "US", Note = "Prefers mail",
					Created_By = 7, Updated_By = 0, Created_At = new(2024, 1, 2), Updated_At = null,
				}) },
				{ (_, _, _) => Rows(new ContactNote { Id = 40, ContactId = "C1", Description = "Intake done", Created_By = 7, Updated_By = null, Created_At = null, Updated_At = null }) },
				{ (_, _, _) => Rows(new ContactOutcome { Id = 50, ContactId = "C1", Type = "Housed", Description = "Moved in", Created_By = null, Updated_By = null, Created_At = null, Updated_At = null }) },
			};
			// The offices and matter actions keep their own readers.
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
		Include_OfficeParticipatingUser = new() { Include = true },
		Include_Contact = new() { Include = true },
		Include_ContactEmailAddress = new() { Include = true },
		Include_ContactPhoneNumber = new() { Include = true },
		Include_ContactPostalAddress = new() { Include = true },
		Include_ContactNote = new() { Include = true },
		Include_MatterNote = new() { Include = true },
	};

	[Fact]
	public async Task Extract_UsersContactsNotesAndMatterActions()
	{
		var Options = this.Options;
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder => Builder.RegisterInstance(new Database { Connection = Options.Target_Database }).As<Module.LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactNoteAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactOutcomeNoteAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterActionNoteAgent>()));

		using var Context = Store.Connect();
		// An inactive user is out of use; its office is found by the subject it holds.
		Assert.Equal([("7", "Lee", "ann@lee.test", PacketStatus.Unimplemented)], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.LastName, x.Final.Email, x.Final.Status)));
		var Office = Assert.Single(await Context.DbSet<OfficeParticipatingEntityPacket>().ToListAsync());
		Assert.Equal((SourceColumns.Source__OfficeId.PrefixId(3), "7"), (Office.Final.Office.Id, Office.Final.Participant.Id));

		Assert.Equal([("C1", "Bo Ray", "12")], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName, x.Final.ReferenceCode)));
		Assert.Equal(["bo@ray.test"], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => x.Final.Value));
		// Of the three phone slots only the one with a number makes a packet.
		Assert.Equal([(2, "555-0111")], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.DisplayOrder, x.Final.PhoneNumber)));
		Assert.Equal([("Austin", "C1")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.City, x.Final.Parent.Id)));

		// The contact's own note, its note row, its outcome and the matter action's four note fields.
		var Notes = (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.Description.GetText(), x.Final.Parent.Id)).OrderBy(x => x.Item2).ToList();
		Assert.Equal(
		[
			("Housing - Call", $"Called landlord{Environment.NewLine}Lives alone", "M1"),
			("", "Intake done", "C1"),
			("Housed", "Moved in", "C1"),
			("", "Prefers mail", "C1"),
		], Notes);
	}
}
