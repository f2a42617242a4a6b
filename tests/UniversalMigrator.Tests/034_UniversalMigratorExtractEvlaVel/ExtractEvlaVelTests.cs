using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.EvlaVel;
using Legacy = UniversalMigrator.Extract.EvlaVel.Legacy;

namespace UniversalMigrator.Tests.Extract.EvlaVel;

/// <summary>
/// The EvlaVel extractor over a SQLite database the test builds with the client and role tables its
/// queries name; the matter and participating-contact queries are in a text table that is not in
/// this repository, so their rows are handed to the database in place of those queries.
/// </summary>
public sealed class ExtractEvlaVelTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"evlavel-{Guid.NewGuid():N}.sqlite");

	public ExtractEvlaVelTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE contact (cl_code, con_fk, con_type, con_name, con_legalname, con_postaddress, con_legaladdress, con_tel_main, con_tel_cell, con_tel_fax, con_email);
			INSERT INTO contact VALUES ('C1', 2, 'P', 'Cy Dow', '', '', '', '', '', '', ''), ('C2', 1, 'P', 'Not a client', '', '', '', '', '', '', '');
			CREATE TABLE Cases (CaseCode, Name);
			INSERT INTO Cases VALUES ('OPP', 'Opponent');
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
		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => Rows(new Legacy.Matter
				{
					Id = "M1", IsClosed = false, Opened_At = new(2024, 3, 1), Closed_At = null, ClientId = "C1", DisplayNumber = "2024/1", DisplayNumber_Old = "", DisplayNumber_Other = "",
					Description = "Dow v. Roe", Comment = "", Location = "", FECodeUserId = "", PartnerUserId = "", SecretaryUserId = "", PracticeAreaId = "", MatterTypeId = "",
				}) },
				{ (Connection, Type, Token) => Rows(new Legacy.MatterParticipatingContact
				{
					Id = "P1", FullName = "Roe Ltd", Prefix = "", FirstName = "", LastName = "", Company = "Roe Holdings", PostalAddress = "1 Main St", LegalAddress = "1 MAIN ST",
					Email = "law@roe.test", WebAddress = "", Phone_Main = "555-0100", Phone_Cell = "", Phone_Home = "", Phone_Fax = "555-0199", Notes = "",
				}) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.MatterParticipatingContactLink { MatterId = "M1", MatterParticipatingContactId = "P1", MatterParticipatingContactRoleId = "OPP", DisplayOrder = 1 },
					new Legacy.MatterParticipatingContactLink { MatterId = "M1", MatterParticipatingContactId = "P1", MatterParticipatingContactRoleId = "XYZ", DisplayOrder = 2 }) },
				{ (Connection, Type, Token) => Rows(new Legacy.MatterParticipatingChildContact
				{
					Id = 9, MatterParticipatingContactId = "P1", FullName = "Ed Fox", Role = "", Title = "Counsel", PostalAddress = "", Email = "", Phone_Main = "", Phone_Cell = "", Phone_Fax = "", Notes = "",
				}) },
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
		Include_ContactRelatedContact = new() { Include = true },
		Include_ContactPhoneNumber = new() { Include = true },
		Include_ContactPostalAddress = new() { Include = true },
		Include_ContactCustomFieldValue = new() { Include = true },
		Include_Matter = new() { Include = true },
		Include_MatterParticipatingContact = new() { Include = true },
	};

	[Fact]
	public async Task Extract_ClientsMattersAndTheirParticipants()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(), x => x.RegisterType<Database>().As<Legacy.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.ClientContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterParticipatingContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterParticipatingChildContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterParticipatingContactLinkAgent>()));

		var Client = Module.Agents.Agent<Legacy.ClientContact, Include_Any>.ClientContactId("C1");
		using var Context = Store.Connect();
		// Only the client rows of the contact table are clients; the participant and its employee
		// are contacts too.
		Assert.Equal(["Cy Dow", "Ed Fox", "Roe Ltd"], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => x.Final.FullName).Order());
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal(("M1", "2024/1", Client, PacketStatus.Active), (Matter.Id, Matter.Final.ReferenceCode, Matter.Final.ClientContact.Id, Matter.Final.Status));

		// The participant takes part in the matter under its role's name; a role the table lacks
		// keeps its code.
		var Participant = (await Context.DbSet<ContactPacket>().ToListAsync()).Single(x => x.Final.FullName == "Roe Ltd").Id;
		Assert.Equal([("M1", Participant, "Opponent"), ("M1", Participant, "XYZ")],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)).Order());

		// Its postal and legal address differ only in case, so they make one address; its blank
		// numbers make none; its company becomes its employer's name.
		Assert.Equal([("1 Main St", Participant)], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.Street1, x.Final.Parent.Id)));
		Assert.Equal([("555-0100", PhoneAddressPacketKind.Phone, true), ("555-0199", PhoneAddressPacketKind.Fax, false)],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.PhoneNumber, x.Final.Kind, x.Final.IsPrimary)).Order());
		Assert.Equal(["Roe Holdings"], (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => x.Final.Value));

		// The employee works for the participant, under its title.
		var Link = Assert.Single(await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync());
		Assert.Equal((Participant, "Counsel"), (Link.Final.Parent.Id, Link.Final.Child.Role));
	}
}
