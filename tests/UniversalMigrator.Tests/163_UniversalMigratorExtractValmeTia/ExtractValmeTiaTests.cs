using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.ValmeTia.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.ValmeTia;
using Matter = UniversalMigrator.Extract.ValmeTia.Legacy.Matter;

namespace UniversalMigrator.Tests.Extract.ValmeTia;

/// <summary>
/// The ValmeTia extractor. Users, matter stages and notes are read by their own queries from a
/// SQLite database the test builds; the phone and e-mail addresses and the time entries are read by
/// queries in a text table that is not in this repository, so their rows are put in place of those
/// queries, as are the matters (none here).
/// </summary>
public sealed class ExtractValmeTiaTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"valmetia-{Guid.NewGuid():N}.sqlite");

	public ExtractValmeTiaTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE tUser (UserID, delStatus, UserPassword, UserLoginName);
			INSERT INTO tUser VALUES ('U1', 0, 'pw', ' ann ');
			INSERT INTO tUser VALUES ('U2', 1, '', 'bob');
			CREATE TABLE tblMatterStages (MatterStageID, Description);
			INSERT INTO tblMatterStages VALUES ('S1', 'Open');
			CREATE TABLE tblNotes (NoteId, ParentId, UserId, Note);
			INSERT INTO tblNotes VALUES ('N1', 'C1', 'U1', 'Called back');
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
				{ (_, _, _) => Rows<Matter>() },
				{ (_, _, _) => Rows(
					new AddressPhoneEmailContact_Relate { Id = ("C1", "A1", "T1"), ContactId = "C1", AddressId = "A1", AddressTypeId = "T1", IsPrimary = true },
					new AddressPhoneEmailContact_Relate { Id = ("C1", "A2", "T2"), ContactId = "C1", AddressId = "A2", AddressTypeId = "T2", IsPrimary = false }) },
				{ (_, _, _) => Rows(new AddressPhoneEmail { Id = "A1", Value = "bo@ray.test" }, new AddressPhoneEmail { Id = "A2", Value = "555-0111" }) },
				{ (_, _, _) => Rows(new AddressPhoneEmail_Type { Id = "T1", Subject = "Work email" }, new AddressPhoneEmail_Type { Id = "T2", Subject = "Home Phone" }) },
				{ (_, _, _) => Rows(new ActivityTime
				{
					Id = "A9", Subject = "Drafting", ActivityDate = new(2024, 3, 1), Duration = TimeSpan.FromHours(2), TotalOverride = 300m,
					MatterId = "M1", ActivityTimeTemplateId = "TT1", UserId = "U1",
				}) },
			};
			// Users, stages and notes keep their own readers.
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
		Include_MatterStage = new() { Include = true },
		Include_ContactNote = new() { Include = true },
		Include_MatterNote = new() { Include = true },
		Include_ContactEmailAddress = new() { Include = true },
		Include_ContactPhoneNumber = new() { Include = true },
		Include_TimeActivity = new(Unbilled: new() { Include = true }),
	};

	[Fact]
	public async Task Extract_UsersStagesNotesAddressesAndTime()
	{
		var Options = this.Options;
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder => Builder.RegisterInstance(new Database { Connection = Options.Target_Database }).As<Module.LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterStageAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.NoteAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.AddressPhoneEmailAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ActivityTimeAgent>()));

		using var Context = Store.Connect();
		// A deleted account is kept out of use; the login name is read trimmed.
		Assert.Equal([("U1", "ann", PacketStatus.Active), ("U2", "bob", PacketStatus.Archived)],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.UserName, x.Final.Status)).OrderBy(x => x.Id));
		Assert.Equal([("S1", "Open")], (await Context.DbSet<MatterStagePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)));

		// A note whose parent is no matter hangs under the contact.
		var Note = Assert.Single(await Context.DbSet<NotePacket>().ToListAsync());
		Assert.Equal(("Called back", "C1", MigrationDbContextTables.ContactPacket), (Note.Final.Description.GetText(), Note.Final.Parent.Id, Note.Final.Parent.Type));

		// The type's subject decides between an e-mail address and a phone number.
		Assert.Equal([("bo@ray.test", true)], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.IsPrimary)));
		Assert.Equal([("555-0111", "C1")], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.PhoneNumber, x.Final.Parent.Id)));

		var Time = Assert.Single(await Context.DbSet<TimeActivityPacket>().ToListAsync());
		Assert.Equal(("A9", 150m, "M1"), (Time.Id, Time.Final.HourlyRate, Time.Final.Parent.Id));
	}
}
