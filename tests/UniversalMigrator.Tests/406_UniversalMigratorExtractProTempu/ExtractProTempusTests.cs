using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.ProTempus;

namespace UniversalMigrator.Tests.Extract.ProTempus;

/// <summary>
/// The ProTempus extractor over a SQLite database the test builds with the user and contact-data
/// tables its queries name. The field names that split e-mail addresses from custom fields are in a
/// text table that is not in this repository, so the rows carry those names as the table gives them.
/// </summary>
public sealed class ExtractProTempusTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"protempus-{Guid.NewGuid():N}.sqlite");

	public ExtractProTempusTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = $"""
			CREATE TABLE Users (u_id, u_status, u_username, u_password, u_name, u_inits, u_title, u_email);
			INSERT INTO Users VALUES (1, '{Module.Agents.Symbols.ActiveAttorEmployeePostfix}', 'ann', '', 'Ann Lee', 'AL', '', 'ann@firm.test'), (2, 'X', 'bob', '', 'Bob Ray', 'BR', '', '');
			CREATE TABLE LTCONTACT (ContactID, active);
			INSERT INTO LTCONTACT VALUES (7, 1), (8, 0);
			CREATE TABLE ltcontact_matters (ContactID, MatterID);
			INSERT INTO ltcontact_matters VALUES (7, 1), (8, 1);
			CREATE TABLE ltmatter (MatterID, Index_Number, deleted);
			INSERT INTO ltmatter VALUES (1, 'M-1', 0);
			CREATE TABLE ltcontact_data (ContactID, dataName, DataVal);
			INSERT INTO ltcontact_data VALUES
				(7, 'work {Module.Resources.Protempus_Migration__Email}', 'cy@dow.test'),
				(7, '{Module.Resources.Protempus_Migration__AdditionalField__SpouseName}', 'Pat Dow'),
				(7, 'Hobby', 'Golf'),
				(8, 'Hobby', 'Chess');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_User = new() { Include = true },
		Include_ContactEmailAddress = new() { Include = true },
		Include_ContactCustomFieldValue = new() { Include = true },
	};

	[Fact]
	public async Task Extract_UsersAndContactDataSplitIntoEmailsAndCustomFields()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactEmailAgent>()));

		using var Context = Store.Connect();
		// Only the user whose status is the active symbol is active.
		Assert.Equal([("1", "Ann Lee", PacketStatus.Active), ("2", "Bob Ray", PacketStatus.Inactive)],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName, x.Final.Status)).Order());

		// A data name that holds the e-mail marker makes an address, located by its name; the
		// others are custom fields, a known name under its own definition, any other under the
		// originator's; an inactive contact gives nothing.
		var Email = Assert.Single(await Context.DbSet<EmailAddressPacket>().ToListAsync());
		Assert.Equal(("cy@dow.test", AddressPacketLocation.Work, "7"), (Email.Final.Value, Email.Final.Location, Email.Final.Parent.Id));
		Assert.Equal([(Module.Resources.Protempus_Migration__Originator, "Golf"), (CustomFieldDefinitionPacketNames.Spouse_Name, "Pat Dow")],
			(await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.CustomFieldDefinition.Id, x.Final.Value)).Order());
	}
}
