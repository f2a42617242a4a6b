using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.ActCrm.Agents;
using UniversalMigrator.Extract.ActCrm.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.ActCrm;

namespace UniversalMigrator.Tests.Extract.ActCrm;

/// <summary>
/// The contact database extractor. Its queries name the database's own schema (or sit in a hidden
/// text table that is not in this repository), so the rows are put in place of the queries: the
/// persons through the database's list of readers, the e-mail addresses and their types through
/// their caches.
/// </summary>
public sealed class ExtractActCrmTests : IDisposable
{
	private static readonly Guid PersonId = Guid.Parse("00000000-0000-0000-0000-000000000007");
	private static readonly Guid HomeType = Guid.Parse("00000000-0000-0000-0000-000000000030");

	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private sealed class Database : Module.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => new[]
				{
					new Person
					{
						Id = PersonId, CompanyId = null, Type = 0, FullName = "Ann Lee", FirstName = "Ann", MiddleName = "", LastName = "Lee", Prefix = "", Suffix = "",
						Category = "Client", WebAddress = "", Created_By = Guid.Empty, Updated_By = Guid.Empty, Created_At = new(2024, 1, 2), Updated_At = new(2024, 1, 3),
					},
				}.ToAsyncEnumerable() },
		};
	}

	private sealed class Emails : ContactEmailAddressCache
	{
		protected override async IAsyncEnumerable<ContactEmailAddress> GetValuesAsync()
		{
			yield return new() { Id = Guid.NewGuid(), TypeId = HomeType, PersonId = PersonId, CompanyId = null, Value = "ann@lee.test" };
		}
	}

	private sealed class Types : PicklistItemCache
	{
		protected override async IAsyncEnumerable<PicklistItem> GetValuesAsync()
		{
			yield return new()
			{
				Id = HomeType, PicklistId = Guid.Empty, Subject = "home", Description = "", Created_By = Guid.Empty, Updated_By = Guid.Empty, Created_At = default, Updated_At = default,
			};
		}
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		// The database the agents are given; the rows put in place of its queries never read it.
		Target_Database = new() { ConnectionString = "Data Source=:memory:", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_Contact = new() { Include = true },
		Include_ContactCategoryParticipatingContact = new() { Include = true },
		Include_ContactEmailAddress = new() { Include = true },
	};

	[Fact]
	public async Task Extract_PersonsAndTheirEmailAddresses()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder =>
			{
				Builder.RegisterInstance(new Database { Connection = Options.Target_Database }).As<Module.LegacyDatabase>();
				Builder.RegisterInstance(new Emails { LegacyDb = null! }).As<ContactEmailAddressCache>();
				Builder.RegisterInstance(new Types { LegacyDb = null! }).As<PicklistItemCache>();
			},
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<PersonContactAgent>(),
				IMigrationEngineActions.InvokeAgent<ContactEmailAddressAgent>()));

		using var Context = Store.Connect();
		var Contact = Assert.Single(await Context.DbSet<ContactPacket>().ToListAsync());
		Assert.Equal((ContactPacketKind.Person, "Ann Lee", "Lee"), (Contact.Final.Kind, Contact.Final.FullName, Contact.Final.LastName));
		// The person takes part in its category.
		Assert.Equal([("Client", Contact.Id)], (await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.ContactCategory.Id, x.Final.Participant.Id)));
		// The address's type names its subject and location, and it belongs to the person's contact.
		var Email = Assert.Single(await Context.DbSet<EmailAddressPacket>().ToListAsync());
		Assert.Equal(("ann@lee.test", "home", AddressPacketLocation.Home, Contact.Id), (Email.Final.Value, Email.Final.Subject, Email.Final.Location, Email.Final.Parent.Id));
	}
}
