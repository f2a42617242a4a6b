using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.CaseAdvantage.Agents;
using UniversalMigrator.Extract.CaseAdvantage.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.CaseAdvantage;

namespace UniversalMigrator.Tests.Extract.CaseAdvantage;

/// <summary>
/// The case database extractor. Its query texts sit in tables that are not in this repository, so
/// the rows are put in place of the queries through the database's list of readers: an arbitrator
/// and a misc contact, each with its address, phones and e-mail.
/// </summary>
public sealed class ExtractCaseAdvantageTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private sealed class Database : Module.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => new[]
				{
					new Contact_Arbitrator
					{
						Id = 4, Type = ContactType.Arbitrator, FullName = "Ann Lee", FirstName = "Ann", MiddleName = "", LastName = "Lee", Prefix = "", Suffix = "",
						Address_Line1 = "1 Main St", Address_Line2 = "", Address_City = "Springfield", Address_Region = "IL", Address_PostalCode = "62701",
						Phone1 = "555-0100", Phone1_Type = "Work", Phone1_Ext = "", Phone2 = "", Phone2_Type = "", Phone2_Ext = "", Phone3 = "", Phone3_Type = "", Phone3_Ext = "",
						Email = "ann@lee.test", Updated_At = new(2024, 1, 2),
					},
				}.ToAsyncEnumerable() },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => new[]
				{
					new Contact_Misc
					{
						Id = 4, Type = ContactType.Union, FullName = "Local 9",
						Address_Line1 = "9 Hall Rd", Address_Line2 = "", Address_City = "Peoria", Address_Region = "IL", Address_PostalCode = "61602",
						Phone1 = "555-0199", Phone1_Type = "Work", Phone1_Ext = "", Phone2 = "", Phone2_Type = "", Phone2_Ext = "", Phone3 = "", Phone3_Type = "", Phone3_Ext = "",
						Email = "", Updated_At = new(2024, 2, 3),
					},
				}.ToAsyncEnumerable() },
		};
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		// The database the agents are given; the rows put in place of its queries never read it.
		Target_Database = new() { ConnectionString = "Data Source=:memory:", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_Contact = new() { Include = true },
		Include_ContactPostalAddress = new() { Include = true },
		Include_ContactPhoneNumber = new() { Include = true },
		Include_ContactEmailAddress = new() { Include = true },
		Include_ContactCategoryParticipatingContact = new() { Include = true },
	};

	[Fact]
	public async Task Extract_ArbitratorsAndMiscContacts()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder => Builder.RegisterInstance(new Database { Connection = Options.Target_Database }).As<Module.LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<ContactAgent_Arbitrator>(),
				IMigrationEngineActions.InvokeAgent<ContactAgent_Misc>()));

		using var Context = Store.Connect();
		// The arbitrator is a person, the union an organization; the two share the legacy id 4 but
		// not the contact id.
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Final.FullName).ToList();
		Assert.Equal([("Ann Lee", ContactPacketKind.Person), ("Local 9", ContactPacketKind.Organization)], Contacts.Select(x => (x.Final.FullName, x.Final.Kind)));
		var (Arbitrator, Union) = (Contacts[0].Id, Contacts[1].Id);
		// Each address hangs under its own contact; the empty phone slots and the union's empty
		// e-mail give nothing. A phone type that names no kind gives Other for the arbitrator and the
		// primary contact phone for the misc contact.
		Assert.Equal([("Peoria", Union), ("Springfield", Arbitrator)],
			(await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.City, x.Final.Parent.Id)).Order());
		Assert.Equal([("555-0100", Arbitrator, PhoneAddressPacketKind.Other), ("555-0199", Union, PhoneAddressPacketKind.PrimaryContactPhone)],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.PhoneNumber, x.Final.Parent.Id, x.Final.Kind)).Order());
		Assert.Equal([("ann@lee.test", Arbitrator)], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)));
		// Each contact takes part in the category of its type.
		Assert.Equal([("Arbitrator", Arbitrator), ("Union", Union)],
			(await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.ContactCategory.Id, x.Final.Participant.Id)).Order());
	}
}
