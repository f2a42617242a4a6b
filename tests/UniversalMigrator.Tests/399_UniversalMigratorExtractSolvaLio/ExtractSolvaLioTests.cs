using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.SolvaLio;
using Legacy = UniversalMigrator.Extract.SolvaLio.Legacy;

namespace UniversalMigrator.Tests.Extract.SolvaLio;

/// <summary>
/// The SolvaLio extractor over a SQLite database the test builds with the rate class and user tables
/// its queries name; the contact query is in a text table that is not in this repository, so its
/// row is handed to the database in place of that query.
/// </summary>
public sealed class ExtractSolvaLioTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"solvalio-{Guid.NewGuid():N}.sqlite");

	public ExtractSolvaLioTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE rateclass (id, subject, created_at);
			INSERT INTO rateclass VALUES ('R1', 'Litigation', '2024-01-02');
			CREATE TABLE rateclassuser (id, rateclassid, userid, hourlyrate, created_at);
			INSERT INTO rateclassuser VALUES ('RU1', 'R1', 'U1', 250.5, '2024-01-02');
			CREATE TABLE tfWho (sysid, UserCode, UserName, UserInit, Office, Cell, Fax, Email, BillingRate, dtStamp, HasBeenDeleted);
			INSERT INTO tfWho VALUES (1, 'U1', 'Ann Lee', 'AL', '', '', '', 'ann@firm.test', 200, '2024-01-02', 0);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private sealed class Database : Legacy.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => new[] { new Legacy.Contact
				{
					Id = "C1", ResponsibleAttorneyId = "U1", IsCompany = true, Company_Name = "Roe Ltd", Person_FirstName = "", Person_LastName = "",
					Address1_Type = "", Address1_Line1 = "", Address1_Line2 = "", Address1_City = "", Address1_Region = "", Address1_PostalCode = "",
					Address2_Type = "", Address2_Line1 = "", Address2_Line2 = "", Address2_City = "", Address2_Region = "", Address2_PostalCode = "",
					Phone1_Type = "", Phone1_Value = "", Phone2_Type = "", Phone2_Value = "", Phone3_Type = "", Phone3_Value = "",
					Email1_Type = "Work", Email1_Value = "law@roe.test", Email2_Type = "", Email2_Value = "", Email3_Type = "", Email3_Value = "",
					Email_Billing = "", Note = "", Created_At = new(2024, 1, 2),
				} }.ToAsyncEnumerable() },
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
		Include_Contact = new() { Include = true },
		Include_ContactEmailAddress = new() { Include = true },
		Include_RateClass = new() { Include = true },
		Include_RateClassParticipatingUser = new() { Include = true },
	};

	[Fact]
	public async Task Extract_RateClassesTheirUsersAndContacts()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(), x => x.RegisterType<Database>().As<Legacy.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.RateClassAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.RateClassDefaultRateAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.RateClassParticipatingUserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>()));

		using var Context = Store.Connect();
		Assert.Equal(["Litigation"], (await Context.DbSet<RateClassPacket>().ToListAsync()).Select(x => x.Final.Subject));
		// The user sits in its rate class at that class's rate and in the default class at its own
		// billing rate.
		Assert.Equal([(RateClassPackets.DefaultId(), "U1", 200m), ("R1", "U1", 250.5m)],
			(await Context.DbSet<RateClassParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.RateClass.Id, x.Final.Participant.Id, x.Final.HourlyRate)).Order());

		// A company is named by its company name; each e-mail slot carries its address, not its type,
		// and the blank slots make none.
		var Contact = Assert.Single(await Context.DbSet<ContactPacket>().ToListAsync());
		Assert.Equal((ContactPacketKind.Company, "Roe Ltd"), (Contact.Final.Kind, Contact.Final.FullName));
		Assert.Equal([("law@roe.test", "C1")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)));
	}
}
