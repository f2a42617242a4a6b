using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.MatterSphere;

namespace UniversalMigrator.Tests.Extract.MatterSphere;

/// <summary>
/// The MatterSphere extractor over a SQLite database holding the contact link table whose query the
/// record gives. The picklist query sits in a text table that is not in this repository, so the
/// picklist rows come from the test.
/// </summary>
public sealed class ExtractMatterSphereTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"mattersphere-{Guid.NewGuid():N}.sqlite");

	public ExtractMatterSphereTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE CONTACTREL (ContactID, RelatedContact, RelFlag, CREATE_DATE, CREATE_BY);
			INSERT INTO CONTACTREL VALUES (12, 34, 'EMP', NULL, 0), (12, 56, 'XYZ', NULL, 0);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>The picklist rows, in place of the picklist query.</summary>
	private sealed class Picklist : Module.Legacy.PicklistItemCache
	{
		protected override IAsyncEnumerable<Module.Legacy.PicklistItem> GetValuesAsync() => new Module.Legacy.PicklistItem[]
		{
			new() { Id = 1, Type = Module.Legacy.PicklistItemTypes.ContactRelatedContactType, Code = "emp", Culture = Module.Legacy.Cultures.Default, Subject = "Employer", HelpText = "", Description = "" },
		}.ToAsyncEnumerable();
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Target_TimeZone = new() { Enabled = true, Value = "UTC" },
		Include_ContactRelatedContact = new() { Include = true },
	};

	[Fact]
	public async Task Extract_ContactRelatedContacts()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			x => x.RegisterInstance(new Picklist { LegacyDb = null! }).As<Module.Legacy.PicklistItemCache>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.ContactRelatedContactAgent>()));

		using var Context = Store.Connect();
		var Links = (await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).OrderBy(x => x.Final.Child.Id).ToList();
		// The role is the picklist's subject for a known code (matched in any case), else the code itself.
		var Parent = Module.Agents.AgentExtensions.GetContactId(12L);
		Assert.Equal(
			[(Parent, Module.Agents.AgentExtensions.GetContactId(34L), "Employer"), (Parent, Module.Agents.AgentExtensions.GetContactId(56L), "XYZ")],
			Links.Select(x => (x.Final.Parent.Id, x.Final.Child.Id, x.Final.Child.Role)));
	}
}
