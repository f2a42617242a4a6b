using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Extract.CaseAdvantage.Agents;
using UniversalMigrator.Extract.CaseAdvantage.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.CaseAdvantage;

namespace UniversalMigrator.Tests.Extract.CaseAdvantage;

/// <summary>
/// The case database extractor, run through its engine with every include on. The companies and the
/// medical participants of matters are read by their own queries from a SQLite database. The other
/// query texts sit in tables that are not in this repository (the office, phone type and standard
/// participant queries are, but in SQL Server's dialect), so rows are put in place of four of them
/// (users, offices, arbitrators and misc contacts, two of each); every other kind (phone types,
/// clients, medical providers, persons, client custom fields, matters and their custom fields, notes,
/// standard and arbitrator participants, expenses, calendar and task entries) stays unserved: its
/// query fails on the test database.
/// </summary>
public sealed class ExtractCaseAdvantageTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"caseadvantage-{Guid.NewGuid():N}.sqlite");

	public ExtractCaseAdvantageTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// The medical row without a doctor (the mistake) is left out.
		Command.CommandText = $$"""
			CREATE TABLE Company (Id, CmpType, LongName15, Address1, Address2, City, State, Zip, Phone1, Phone2, Phone3, WebSite, Phone1Ext, Phone2Ext, Phone3Ext, PhoneExt1, PhoneExt2,
				CustomField1, CustomField2, CustomField3, CustomField4, CustomField5, TimeStamp);
			INSERT INTO Company VALUES (1, {{(long)ContactType.Employer}}, 'Acme Co', '5 Oak Ave', '', 'Decatur', 'IL', '62521', '555-0300', '', '', 'acme.test', '', '', '', '', '', '', '', '', '', '', '2024-04-05 00:00:00');
			INSERT INTO Company VALUES (2, {{(long)ContactType.InsuranceCompany}}, 'Safe Ins', '6 Elm St', '', 'Urbana', 'IL', '61801', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '2024-04-06 00:00:00');
			CREATE TABLE tbMedicalCase (iMedicalCaseID, iCaseID, iDoctorsID, szRole);
			INSERT INTO tbMedicalCase VALUES (20, 30, 40, 'Treating'), (21, 31, 41, 'Treating'), (22, 31, 0, '');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private static Contact_Arbitrator Arbitrator(long Id, string First, string Last, string City, string Phone, string Email) => new()
	{
		Id = Id, Type = ContactType.Arbitrator, FullName = $"{First} {Last}", FirstName = First, MiddleName = "", LastName = Last, Prefix = "", Suffix = "",
		Address_Line1 = "1 Main St", Address_Line2 = "", Address_City = City, Address_Region = "IL", Address_PostalCode = "62701",
		Phone1 = Phone, Phone1_Type = "Work", Phone1_Ext = "", Phone2 = "", Phone2_Type = "", Phone2_Ext = "", Phone3 = "", Phone3_Type = "", Phone3_Ext = "",
		Email = Email, Updated_At = new(2024, 1, 2),
	};

	private static Contact_Misc Misc(long Id, ContactType Type, string Name, string City, string Phone, string Email) => new()
	{
		Id = Id, Type = Type, FullName = Name,
		Address_Line1 = "9 Hall Rd", Address_Line2 = "", Address_City = City, Address_Region = "IL", Address_PostalCode = "61602",
		Phone1 = Phone, Phone1_Type = "Work", Phone1_Ext = "", Phone2 = "", Phone2_Type = "", Phone2_Ext = "", Phone3 = "", Phone3_Type = "", Phone3_Ext = "",
		Email = Email, Updated_At = new(2024, 2, 3),
	};

	private static User User(long Id, string Name, bool IsActive, long? OfficeId) => new()
	{
		Id = Id, IsActive = IsActive, UserName = Name.ToLowerInvariant(), Password = "", FullName = Name, ReferenceCode = $"R{Id}", Phone = "", Phone_Ext = "",
		Email = $"{Name.ToLowerInvariant()}@firm.test", OfficeId = OfficeId, Updated_At = new(2024, 3, 4), Updated_By_FullName = "",
	};

	private sealed class Database : Module.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				// The second user has no office (the mistake): it gives no office membership.
				{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) =>
					new[] { User(1, "Ann", true, 7), User(2, "Bo", false, null) }.ToAsyncEnumerable() },
				{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) =>
					new[] { new Office { Id = 7, RefferenceCode = "N", Description = "North" }, new Office { Id = 8, RefferenceCode = "S", Description = "South" } }.ToAsyncEnumerable() },
				{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) =>
					new[] { Arbitrator(4, "Ann", "Lee", "Springfield", "555-0100", "ann@lee.test"), Arbitrator(5, "Bo", "Ray", "Joliet", "555-0101", "bo@ray.test") }.ToAsyncEnumerable() },
				// The union's empty e-mail is the mistake: it gives no e-mail address.
				{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) =>
					new[] { Misc(4, ContactType.Union, "Local 9", "Peoria", "555-0199", ""), Misc(6, ContactType.Hospital, "St Ann", "Normal", "555-0198", "desk@stann.test") }.ToAsyncEnumerable() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_EveryInclude()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException, new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// Users keep their legacy ids; an inactive one is closed. Only the user with an office joins it.
		Assert.Equal([("1", "Ann", PacketStatus.Active), ("2", "Bo", PacketStatus.Closed)],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName, x.Final.Status)).Order());
		var Offices = (await Context.DbSet<OfficePacket>().ToListAsync()).OrderBy(x => x.Final.Description).ToList();
		Assert.Equal([("North", "N"), ("South", "S")], Offices.Select(x => (x.Final.Description, x.Final.ReferenceCode)));
		Assert.Equal([(Offices[0].Id, "1")], (await Context.DbSet<OfficeParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Office.Id, x.Final.Participant.Id)));
		// Arbitrators are persons, the union, the hospital and the companies organizations; an
		// arbitrator and a misc contact that share the legacy id 4 do not share the contact id.
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Final.FullName).ToList();
		Assert.Equal([("Acme Co", ContactPacketKind.Organization), ("Ann Lee", ContactPacketKind.Person), ("Bo Ray", ContactPacketKind.Person), ("Local 9", ContactPacketKind.Organization),
			("Safe Ins", ContactPacketKind.Organization), ("St Ann", ContactPacketKind.Organization)], Contacts.Select(x => (x.Final.FullName, x.Final.Kind)));
		Assert.Equal(6, Contacts.Select(x => x.Id).Distinct().Count());
		var (Acme, Ann, Bo, Union, Safe, Hospital) = (Contacts[0].Id, Contacts[1].Id, Contacts[2].Id, Contacts[3].Id, Contacts[4].Id, Contacts[5].Id);
		// Each address hangs under its own contact; the empty phone slots and the union's empty
		// e-mail give nothing. A phone type that names no kind gives Other for an arbitrator and the
		// primary contact phone for a misc contact.
		Assert.Equal([("Decatur", Acme), ("Joliet", Bo), ("Normal", Hospital), ("Peoria", Union), ("Springfield", Ann), ("Urbana", Safe)],
			(await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.City, x.Final.Parent.Id)).Order());
		Assert.Equal([("555-0100", Ann, PhoneAddressPacketKind.Other), ("555-0101", Bo, PhoneAddressPacketKind.Other),
			("555-0198", Hospital, PhoneAddressPacketKind.PrimaryContactPhone), ("555-0199", Union, PhoneAddressPacketKind.PrimaryContactPhone), ("555-0300", Acme, PhoneAddressPacketKind.Landline)],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.PhoneNumber, x.Final.Parent.Id, x.Final.Kind)).Order());
		Assert.Equal([("ann@lee.test", Ann), ("bo@ray.test", Bo), ("desk@stann.test", Hospital)],
			(await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)).Order());
		// Each contact takes part in the category of its type.
		Assert.Equal([("Arbitrator", Ann), ("Arbitrator", Bo), ("Employer", Acme), ("Hospital", Hospital), ("InsuranceCompany", Safe), ("Union", Union)],
			(await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.ContactCategory.Id, x.Final.Participant.Id)).Order());
		Assert.Equal([("acme.test", Acme)], (await Context.DbSet<WebAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)));
		// Each medical row with a doctor links its matter to the medical provider contact of that doctor.
		Assert.Equal([("30", Frame.PrefixId(KnownSourcePrefixes.MedicalProvider, 40), MatterParticipatingContactAgent.POSITION_DOCTOR), ("31", Frame.PrefixId(KnownSourcePrefixes.MedicalProvider, 41), MatterParticipatingContactAgent.POSITION_DOCTOR)],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)).Order());
	}
}
