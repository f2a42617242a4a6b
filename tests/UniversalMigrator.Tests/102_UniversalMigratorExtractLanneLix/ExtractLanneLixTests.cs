using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.LanneLix;
using Legacy = UniversalMigrator.Extract.LanneLix.Legacy;

namespace UniversalMigrator.Tests.Extract.LanneLix;

/// <summary>
/// The LanneLix extractor. Its column names and queries (clients, lawyers, staff) sit in a hidden
/// text table that is not in this repository, so the rows are handed to the database in place of
/// those queries.
/// </summary>
public sealed class ExtractLanneLixTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private static Legacy.Client Client(long Id, string First, string Last, string HomePhone, string WorkPhone, string Email, string PracticeArea, string WorkUser, string Attorney = "") => new()
	{
		Id = Id, Client_Name_First = First, Client_Name_Middle = "", Client_Name_Last = Last, Client_Address_Street1 = Email == "" ? "" : "1 Main St", Client_Address_Street2 = "",
		Client_Address_City = Email == "" ? "" : "Austin", Client_Address_Region = "", Client_Address_PostalCode = "", Client_Phone_Home_Number = HomePhone, Client_Phone_Home_Extension = "",
		Client_Phone_Work_Number = WorkPhone, Client_Phone_Work_Extension = "", Client_Phone_Other_Number = "", Client_Phone_Other_Extension = "", Client_Email = Email,
		Client_SSN = "", Client_DriversLicense = "", Client_Gender = "", Client_Occupation = "", Client_Marital_Status = "", Client_Date_Of_Birth = null,
		Matter_Status = "", Matter_PracticeArea = PracticeArea, Matter_DisplayNumber = $"M-{Id}", Matter_Description = $"{Last} matter", Matter_User_Work = WorkUser, Matter_User_Atty = Attorney,
		Matter_Document_Path = "", Matter_Opened_At = new DateTime(2024, 1, 2), Matter_Closed_At = null,
	};

	private sealed class Database : Legacy.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			// A client without a practice area or a work user (the harmless mistake) still makes
			// its contact and matter. The phone ids' postfixes are in the hidden table too (empty
			// here), so each client has one number.
			{ (Connection, Type, Token) => new[] { Client(10, "Bo", "Ray", "555-0111", "", "bo@ray.test", "Family", "AL", "BR"), Client(11, "Cy", "Dow", "", "555-0122", "", "", "") }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new Legacy.LawyerUser[] { new() { Id = "AL", Name = "Ann Lee", Email = "", IsActive = false }, new() { Id = "BR", Name = "Bob Ray", Email = "bob@firm.test", IsActive = true } }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new Legacy.User[] { new() { Id = "AL", Name = "Ann Marie Lee", Email = "ann@lee.test", IsActive = true }, new() { Id = "CD", Name = "Cy Dee", Email = "", IsActive = false } }.ToAsyncEnumerable() },
		};
	}

	[Fact]
	public async Task Extract_UsersClientsAndMatters()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			// The database the agents are given; the rows handed in place of its queries never read it.
			Target_Database = new() { ConnectionString = "Data Source=:memory:", ConnectionType = DatabaseConnectionType.Sqlite },
		});
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// A lawyer who is also staff is one user: active if either is, with the longer name and
		// the e-mail that one has.
		Assert.Equal([("AL", PacketStatus.Active, "Ann", "Marie", "Lee", "ann@lee.test"), ("BR", PacketStatus.Active, "Bob", "", "Ray", "bob@firm.test"), ("CD", PacketStatus.Inactive, "Cy", "", "Dee", "")],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Status, x.Final.FirstName, x.Final.MiddleName, x.Final.LastName, x.Final.Email)).Order());
		Assert.Equal(["Family"], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => x.Id));
		Assert.Equal([("10", "Bo", "Ray"), ("11", "Cy", "Dow")], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName)).Order());
		Assert.Equal([("10", "555-0111"), ("11", "555-0122")], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber)).Order());
		Assert.Equal([("10", "bo@ray.test")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value)));
		Assert.Equal([("10", "Austin")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.City)));
		// Each client's one matter shares its id; a blank status is open (active).
		Assert.Equal([("10", PacketStatus.Active, "M-10", "10", "Family"), ("11", PacketStatus.Active, "M-11", "11", "")],
			(await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Status, x.Final.ReferenceCode, x.Final.ClientContact.Id, x.Final.PracticeArea.Id)).Order());
		// The responsible attorney is the client's attorney, not its work user.
		Assert.Equal([("10", "BR")], (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id)));
	}
}
