using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.LanneLix.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.LanneLix;

namespace UniversalMigrator.Tests.Extract.LanneLix;

using Client = UniversalMigrator.Extract.LanneLix.Legacy.Client;

/// <summary>
/// The LanneLix extractor. Its column names and queries sit in a hidden text table that is not in
/// this repository, so the rows the caches would read are put in place of those queries.
/// </summary>
public sealed class ExtractLanneLixTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private sealed class Clients : ClientCache
	{
		protected override async IAsyncEnumerable<Client> GetValuesAsync()
		{
			yield return new()
			{
				Id = 10, Client_Name_First = "Bo", Client_Name_Middle = "", Client_Name_Last = "Ray", Client_Address_Street1 = "1 Main St", Client_Address_Street2 = "",
				Client_Address_City = "Austin", Client_Address_Region = "TX", Client_Address_PostalCode = "78701", Client_Phone_Home_Number = "555-0111", Client_Phone_Home_Extension = "",
				Client_Phone_Work_Number = "", Client_Phone_Work_Extension = "", Client_Phone_Other_Number = "", Client_Phone_Other_Extension = "", Client_Email = "bo@ray.test",
				Client_SSN = "", Client_DriversLicense = "", Client_Gender = "", Client_Occupation = "", Client_Marital_Status = "", Client_Date_Of_Birth = null,
				Matter_Status = "", Matter_PracticeArea = "Family", Matter_DisplayNumber = "F-10", Matter_Description = "Divorce", Matter_User_Work = "AL", Matter_User_Atty = "AL",
				Matter_Document_Path = "", Matter_Opened_At = new DateTime(2024, 1, 2), Matter_Closed_At = null,
			};
		}
	}

	private sealed class Lawyers : LawyerUserCache
	{
		protected override async IAsyncEnumerable<LawyerUser> GetValuesAsync()
		{
			yield return new() { Id = "AL", Name = "Ann Lee", Email = "", IsActive = false };
		}
	}

	private sealed class Staff : StaffUserCache
	{
		protected override async IAsyncEnumerable<User> GetValuesAsync()
		{
			yield return new() { Id = "AL", Name = "Ann Marie Lee", Email = "ann@lee.test", IsActive = true };
		}
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		// The database the agents are given; the caches put in place of its queries never read it.
		Target_Database = new() { ConnectionString = "Data Source=:memory:", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_User = new() { Include = true },
		Include_PracticeArea = new() { Include = true },
		Include_Contact = new() { Include = true },
		Include_ContactPhoneNumber = new() { Include = true },
		Include_Matter = new() { Include = true },
		Include_MatterParticipatingUser = new() { Include = true },
	};

	[Fact]
	public async Task Extract_UsersClientsAndMatters()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder =>
			{
				Builder.RegisterInstance(new Clients { LegacyDb = null! }).As<ClientCache>();
				Builder.RegisterInstance(new Lawyers { LegacyDb = null! }).As<LawyerUserCache>();
				Builder.RegisterInstance(new Staff { LegacyDb = null! }).As<StaffUserCache>();
			},
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.PracticeAreaAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ClientContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>()));

		using var Context = Store.Connect();
		// A lawyer who is also staff is one user: active if either is, with the longer name and
		// the e-mail that one has.
		var User = Assert.Single(await Context.DbSet<UserPacket>().ToListAsync());
		Assert.Equal(("AL", PacketStatus.Active, "Ann", "Marie", "Lee", "ann@lee.test"), (User.Id, User.Final.Status, User.Final.FirstName, User.Final.MiddleName, User.Final.LastName, User.Final.Email));
		Assert.Equal(["Family"], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => x.Id));
		Assert.Equal([("10", "Ray")], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.LastName)));
		Assert.Equal(["555-0111"], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => x.Final.PhoneNumber));
		// The client's one matter shares its id; a blank status is open (active).
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal(("10", PacketStatus.Active, "10", "Family"), (Matter.Id, Matter.Final.Status, Matter.Final.ClientContact.Id, Matter.Final.PracticeArea.Id));
		Assert.Equal([("10", "AL")], (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id)));
	}
}
