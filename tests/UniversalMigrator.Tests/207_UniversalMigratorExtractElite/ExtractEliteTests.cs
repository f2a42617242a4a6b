using System.Collections.Immutable;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Extract.Elite.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Elite;

namespace UniversalMigrator.Tests.Extract.Elite;

/// <summary>
/// The Elite extractor through the engine's phases with every include on, over a SQLite database
/// the test builds with the tables of the queries that the repository holds (clients, activity tag
/// categories and tags, matter originations and related-party roles). The offices, practice areas,
/// users, user rates and related parties are read by hidden queries, so their rows are handed in
/// place of them. Unserved, as their queries are hidden text or SQL Server's (dbo tables, bracketed
/// aliases after a select list): matters and their code settings, matter statuses and offices,
/// vendors and their custom fields, time and expense activities, their templates and
/// descriptions, the ledger, invoices and their matters; their readers log the SQLite error.
/// </summary>
public sealed class ExtractEliteTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"elite-{Guid.NewGuid():N}.sqlite");

	public ExtractEliteTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE ActTagCat (ID, VC_SUBJECT);
			INSERT INTO ActTagCat VALUES ('PH', 'Phases'), ('TS', 'Tasks');
			CREATE TABLE clntable (DISPLAYNUM, ORIGID, LOCATION, NAME1, NAME2, ADDRESS1, ADDRESS2, ADDRESS3, ADDRESS4, ADDRESS5, ADDRESS6, CITY, REGION, COUNTRY, POSTCODE, PHONEPRE, FAXNUMBER, PHONENUM,
				CREATEDTIME, MODIFIEDTIME, USERGUID, MODIFIEDBY);
			INSERT INTO clntable VALUES ('C1', 'AL', 'NY', 'Acme Ltd', '', '1 Elm St', '', '', '', '', '', 'Albany', 'NY', 'US', '12207', '', '555-0199', '555-0101', '2024-01-02 03:04:05', '2024-01-03 03:04:05', 'AL', 'BL'),
				('C2', 'BL', 'LA', 'Dow, Cy', '', '', '', '', '', '', '', '', '', '', '', '', '', '', NULL, NULL, '', '');
			CREATE TABLE ActivityTag (ActivityTagCategoryId, ReferenceCode, Subject);
			INSERT INTO ActivityTag VALUES ('PH', 'P1', 'Planning'), ('PH', 'P2', 'Trial'), ('TS', 'T1', 'Filing');
			CREATE TABLE Master (Master_Key, Subject);
			INSERT INTO Master VALUES (1, 'M1'), (2, 'M2'), (3, 'Originator'), (4, 'AL'), (5, 'BL');
			CREATE TABLE Matter_Origination (MatterKey, MatterOriginationRoleKey, UserKey, DateFrom, DateTill, Percentage);
			INSERT INTO Matter_Origination VALUES (1, 3, 4, '2024-01-01', NULL, 60), (2, 3, 5, '2024-01-01', NULL, 100);
			CREATE TABLE Matter_ParticipatingRelatedPartyContact (Id, RelatedPartyId, MatterId, Role, __Unknown_PartyTypeId, MatterParticipatingRelatedPartyContactRole1Id,
				MatterParticipatingRelatedPartyContactRole2Id, Created_At, Updated_At, Created_By, Updated_By);
			INSERT INTO Matter_ParticipatingRelatedPartyContact VALUES (7, 71, 'M1', 'Witness', '', 'Lead', 'Local', NULL, NULL, '', ''), (8, 72, 'M2', '', '', 'Lead', 'Gone', NULL, NULL, '', '');
			CREATE TABLE matter_participatingrelatedpartycontactrole1 (Subject);
			INSERT INTO matter_participatingrelatedpartycontactrole1 VALUES ('Lead'), ('Second');
			CREATE TABLE matter_participatingrelatedpartycontactrole2 (Subject);
			INSERT INTO matter_participatingrelatedpartycontactrole2 VALUES ('Local'), ('Foreign');
			CREATE TABLE matter_originationrole (Subject);
			INSERT INTO matter_originationrole VALUES ('Originator'), ('Introducer');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private static User Person(string Id, string OfficeId, string FirstName, bool IsActive) => new()
	{
		Id = Id, OfficeId = OfficeId, DepartmentId = "", Title = "Partner", FirstName = FirstName, LastName = "Lee", Initials = Id, IsActive = IsActive,
		Email = $"{FirstName.ToLowerInvariant()}@lee.test", Created_At = null, Created_By = null, Updated_At = null, Updated_By = null,
	};

	private sealed class Database : LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (_, _, _) => new[] { new Office { Id = "NY", Subject = "New York" }, new Office { Id = "LA", Subject = "Los Angeles" } }.ToAsyncEnumerable() },
				{ (_, _, _) => new[]
				{
					new UserRate { UserId = "AL", Effective_From = new(2024, 1, 1), Rates = ImmutableDictionary<long, decimal>.Empty.Add(1, 300m).Add(2, 250m) },
					new UserRate { UserId = "BL", Effective_From = new(2024, 1, 1), Rates = ImmutableDictionary<long, decimal>.Empty.Add(1, 200m) },
				}.ToAsyncEnumerable() },
				{ (_, _, _) => new[]
				{
					new RelatedPartyContact { Id = 71, Title = "", FirstName = "Eve", LastName = "Poe", TypeId1 = "W", TypeId2 = "", IsCompany = false, Created_At = null, Updated_At = null, Created_By = "", Updated_By = "" },
					new RelatedPartyContact { Id = 72, Title = "", FirstName = "", LastName = "Zeta Inc", TypeId1 = "", TypeId2 = "", IsCompany = true, Created_At = null, Updated_At = null, Created_By = "", Updated_By = "" },
				}.ToAsyncEnumerable() },
				{ (_, _, _) => new[] { new RelatedPartyContactType { Id = "W", Subject = "Witness" }, new RelatedPartyContactType { Id = "X", Subject = "Expert" } }.ToAsyncEnumerable() },
				{ (_, _, _) => new[] { new PracticeArea { Id = "10", DisplayNumber = "10", Subject = "Leases" }, new PracticeArea { Id = "20", DisplayNumber = "20", Subject = "Estates" } }.ToAsyncEnumerable() },
				{ (_, _, _) => new[] { Person("AL", "NY", "Ann", false), Person("BL", "LA", "Bob", true) }.ToAsyncEnumerable() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_EveryKind()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException, new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		async Task<List<Frame<T>>> Rows<T>() where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).OrderBy(x => x.Id, StringComparer.Ordinal)];
		Assert.Equal([("OFFICE_PREFIX,LA", "Los Angeles"), ("OFFICE_PREFIX,NY", "New York")], (await Rows<OfficePacket>()).Select(x => (x.Id, x.Final.Subject)));
		// A user who is not active is kept, inactive, and joins the office that its row names.
		Assert.Equal([("AL", "Ann", PacketStatus.Inactive, "ann@lee.test"), ("BL", "Bob", PacketStatus.Active, "bob@lee.test")], (await Rows<UserPacket>()).Select(x => (x.Id, x.Final.FirstName, x.Final.Status, x.Final.Email)));
		Assert.Equal([("OFFICE_PREFIX,NY", "AL"), ("OFFICE_PREFIX,LA", "BL")], (await Rows<OfficeParticipatingEntityPacket>()).Select(x => (x.Final.Office.Id, x.Final.Participant.Id)));
		Assert.Equal([("10", "Leases"), ("20", "Estates")], (await Rows<PracticeAreaPacket>()).Select(x => (x.Id, x.Final.Subject)));
		// The client without an address or phones (a mistake) is a contact with neither. A related
		// party who is a person keeps its names under a random full name; a company is named by its
		// last name (first commit).
		var Contacts = await Rows<ContactPacket>();
		Assert.Equal([("CONTACT_PREFIX_CLIENT,C1", "Acme Ltd"), ("CONTACT_PREFIX_CLIENT,C2", "Dow, Cy"), ("CONTACT_PREFIX_RELATEDPARTY,72", "Zeta Inc")], Contacts.Where(x => x.Id != "CONTACT_PREFIX_RELATEDPARTY,71").Select(x => (x.Id, x.Final.FullName)));
		Assert.Equal(("CONTACT_PREFIX_RELATEDPARTY,71", "Eve", "Poe"), Contacts.Where(x => x.Final.FirstName == "Eve").Select(x => (x.Id, x.Final.FirstName, x.Final.LastName)).Single());
		Assert.Equal([("CONTACT_PREFIX_CLIENT,C1", "555-0101"), ("CONTACT_PREFIX_CLIENT,C1", "555-0199")], (await Rows<PhoneAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber)).Order());
		Assert.Equal([("CONTACT_PREFIX_CLIENT,C1", "1 Elm St", "Albany")], (await Rows<PostalAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.Street1, x.Final.City)));
		Assert.Equal([("PH", "Phases"), ("TS", "Tasks")], (await Rows<ActivityTagCategoryPacket>()).Select(x => (x.Id, x.Final.Subject)));
		// A tag names its category only in its id: the packet's category link stays empty (first commit).
		Assert.Equal([("PH,P1", "Planning"), ("PH,P2", "Trial"), ("TS,T1", "Filing")], (await Rows<ActivityTagPacket>()).Select(x => (x.Id, x.Final.Subject)));
		// The rate classes are the fifty fixed ones; each user's rates join the classes they name.
		Assert.Equal(50, (await Rows<RateClassPacket>()).Count);
		Assert.Equal([("1", "AL", 300m), ("2", "AL", 250m), ("1", "BL", 200m)], (await Rows<RateClassParticipatingEntityPacket>()).Select(x => (x.Final.RateClass.Id, x.Final.Participant.Id, x.Final.HourlyRate)).OrderBy(x => x.Item2).ThenBy(x => x.Item1));
		// A matter's users by its originations, its related parties by their roles; a role that the
		// role table does not list (a mistake) is left out of the role text.
		Assert.Equal([("M1", "AL", "Originator", 60m), ("M1", "CONTACT_PREFIX_RELATEDPARTY,71", "Witness Lead Local", null), ("M2", "BL", "Originator", 100m), ("M2", "CONTACT_PREFIX_RELATEDPARTY,72", "Lead", null)],
			(await Rows<MatterParticipatingEntityPacket>()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role, x.Final.Percentage)).OrderBy(x => x.Item1).ThenBy(x => x.Item2, StringComparer.Ordinal));
		Assert.Single(await Rows<ContactCategoryPacket>());
		Assert.Equal(2, (await Rows<CustomFieldDefinitionPacket>()).Count);
	}
}
