using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.EnterpriseAddressBook.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.EnterpriseAddressBook;

namespace UniversalMigrator.Tests.Extract.EnterpriseAddressBook;

/// <summary>
/// The address book extractor. Phones and the entities that label them are read by their own
/// queries from a SQLite database the test builds; categories, memberships and e-mail addresses
/// are read by queries in a text table that is not in this repository, so their rows are put in
/// place of those queries. The contacts themselves are read by no agent: the options offer none.
/// </summary>
public sealed class ExtractEnterpriseAddressBookTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"eab-{Guid.NewGuid():N}.sqlite");

	public ExtractEnterpriseAddressBookTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE a16_Entity (EID, ETID, Value1, Value2, Value3, Value4, OwnerId, MemberId, ChangeBy, ChangeDt);
			INSERT INTO a16_Entity VALUES (5, 1, NULL, NULL, NULL, NULL, 0, 9, 0, NULL);
			INSERT INTO a16_Entity VALUES (7, 1, NULL, NULL, NULL, NULL, 0, 10, 0, NULL);
			INSERT INTO a16_Entity VALUES (9, 2, 'Mobile', NULL, NULL, NULL, 0, 0, 0, NULL);
			INSERT INTO a16_Entity VALUES (10, 2, 'Home Fax', NULL, NULL, NULL, 0, 0, 0, NULL);
			CREATE TABLE a16_ContactPhone (CPID, C_CID, CPSubj, CPAreacode, CPNumber, CPExt, CPCreatorBy, CPCreationDate, CPLastModBy, CPLastModDate);
			INSERT INTO a16_ContactPhone VALUES (5, 21, NULL, '512', '555-0100', 'x2', 3, '2024-01-02', 0, NULL);
			INSERT INTO a16_ContactPhone VALUES (6, 21, NULL, NULL, '555-0199', '', 0, NULL, 0, NULL);
			INSERT INTO a16_ContactPhone VALUES (7, 22, NULL, '713', '555-0300', '', 0, NULL, 0, NULL);
			INSERT INTO a16_ContactPhone VALUES (8, NULL, NULL, NULL, '555-0400', '', 0, NULL, 0, NULL);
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
				{ (_, _, _) => Rows(new ContactCategory { Id = 4, Subject = "Vendors" }, new ContactCategory { Id = 5, Subject = "Clients" }) },
				{ (_, _, _) => Rows(new ContactCategoryParticipant { Id = (21, 4), ContactId = 21, CategoryId = 4 }, new ContactCategoryParticipant { Id = (22, 5), ContactId = 22, CategoryId = 5 }) },
				{ (_, _, _) => Rows(new Email
				{
					Id = 30, ContactId = 21, EmailAddress = "bo@ray.test", IsPrimary = true,
					Created_By = 3, Created_At = new(2024, 1, 2), Updated_By = null, Updated_At = null,
				}, new Email
				{
					Id = 31, ContactId = 22, EmailAddress = "cy@dow.test", IsPrimary = false,
					Created_By = null, Created_At = null, Updated_By = null, Updated_At = null,
				}) },
			};
			// Phones and entities keep their own readers.
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_CategoriesEmailsAndLabelledPhones()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		Assert.Equal([("4", "Vendors"), ("5", "Clients")], (await Context.DbSet<ContactCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("4", "21", MigrationDbContextTables.ContactPacket), ("5", "22", MigrationDbContextTables.ContactPacket)],
			(await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.ContactCategory.Id, x.Final.Participant.Id, x.Final.Participant.Type)).Order());
		Assert.Equal([("bo@ray.test", "21", "3"), ("cy@dow.test", "22", "")],
			(await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id, x.Final.Created.By.Id)).Order());

		// A phone's entity names its label through the member entity; one without an entity is
		// left unknown. A missing area code leaves the number alone; a phone of no contact has no parent.
		Assert.Equal([("5", "Mobile", "512-555-0100", "x2", "21"), ("6", nameof(PhoneLabel.Unknown), "555-0199", "", "21"), ("7", "Home Fax", "713-555-0300", "", "22"), ("8", nameof(PhoneLabel.Unknown), "555-0400", "", "")],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.PhoneNumber, x.Final.Extension, x.Final.Parent.Id)).Order());
	}
}
