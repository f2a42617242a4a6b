using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.InsZoom;
using Legacy = UniversalMigrator.Extract.InsZoom.Legacy;

namespace UniversalMigrator.Tests.Extract.InsZoom;

/// <summary>
/// The InsZoom extractor. Its queries and column names are in text tables that are not in this
/// repository, so the test hands the company and student type rows to the database in place of
/// those queries.
/// </summary>
public sealed class ExtractInsZoomTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private static Legacy.Company Company(string Id, bool IsActive, DateTime? Deleted, string AdminFirstName) => new()
	{
		Id = Id, IsActive = IsActive, Date_Deleted = Deleted, Title = "", FullName = $"Firm {Id}", FirstName = "", MiddleName = "", LastName = "",
		Email = $"office@{Id}.test", Email_Billing = "", Note_Billing = "", Custom_Contact_Agreed = false, Custom_Contact_NickName = "",
		Admin_Salutation = "", Admin_FirstName = AdminFirstName, Admin_MiddleName = "", Admin_LastName = AdminFirstName == "" ? "" : "Lee", Admin_Title = "", Admin_Email = "", Admin_Nickname = AdminFirstName == "" ? "" : $"{AdminFirstName} Lee",
		Created_At = null, Created_By = "", Updated_At = null, Updated_By = "",
	};

	private sealed class Database : Module.LegacyDatabase
	{
		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => Rows(Company("A", true, null, "Kim"), Company("B", false, null, ""), Company("C", true, new(2020, 1, 2), "")) },
				{ (Connection, Type, Token) => Rows(new Legacy.StudentTypePreset { Id = "F1", Subject = "F-1 Student" }) },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_CompaniesWithTheirAdminsAndPresets()
	{
		Module.MigrationEngineOptions Options = new()
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Target_Database = new() { ConnectionString = "Data Source=:memory:", ConnectionType = DatabaseConnectionType.Sqlite },
			Include_Contact = new() { Include = true },
			Include_ContactRelatedContact = new() { Include = true },
			Include_ContactCustomFieldPreset = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(), x => x.RegisterType<Database>().As<Module.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.CompanyAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.StudentTypePresetAgent>()));

		using var Context = Store.Connect();
		var Contacts = await Context.DbSet<ContactPacket>().ToListAsync();
		// Each firm is an organisation; a deletion date outranks the active flag, and only an
		// inactive firm is suspended. Only a firm whose admin has a name gets an admin person, under
		// the admin's nickname.
		Assert.Equal([("Firm A", ContactPacketKind.Organization, PacketStatus.Active), ("Firm B", ContactPacketKind.Organization, PacketStatus.Suspended),
			("Firm C", ContactPacketKind.Organization, PacketStatus.Deleted), ("Kim Lee", ContactPacketKind.Person, PacketStatus.Active)],
			Contacts.Select(x => (x.Final.FullName, x.Final.Kind, x.Final.Status)).Order());

		// The admin works for the firm.
		var Firm = Contacts.Single(x => x.Final.FullName == "Firm A").Id;
		var Admin = Contacts.Single(x => x.Final.Kind == ContactPacketKind.Person).Id;
		var Link = Assert.Single(await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync());
		Assert.Equal((Firm, Admin), (Link.Final.Parent.Id, Link.Final.Child.Id));

		// The student type becomes a preset of the contact field, under its own id.
		var Preset = Assert.Single(await Context.DbSet<CustomFieldPresetPacket>().ToListAsync());
		Assert.Equal("F-1 Student", Preset.Final.Subject);
		Assert.EndsWith("F1", Preset.Id);
	}
}
