using System.Collections.Immutable;
using System.Data;
using System.Reflection;
using Autofac;
using Framework;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.FileMakerPro;
using Legacy = UniversalMigrator.Extract.FileMakerPro.Legacy;

namespace UniversalMigrator.Tests.Extract.FileMakerPro;

/// <summary>
/// The FileMaker Pro extractor, as its engine joins its agents with every include on, over a SQLite
/// database the test builds with the employee table that its query names (read by position). The
/// person and relationship queries name SQL Server's three-part tables, so rows of exactly their
/// select lists are handed to their own parsers. The account, contact, company, e-mail, phone, fax,
/// postal, social, country and activity readers are named in text tables that are not in this
/// repository, so their rows are handed in place of those queries; the other readers of such
/// tables (web addresses, categories, claims, and the activity kinds' own event item, letter,
/// message, phone call and task tables) stay unserved and log their SQLite error. No agent reads
/// the regions.
/// </summary>
public sealed class ExtractFileMakerProTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"filemaker-{Guid.NewGuid():N}.sqlite");

	public ExtractFileMakerProTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		var Columns = string.Join(", ", Enumerable.Range(0, 42).Select(x => $"c{x}"));
		var Values = Enumerable.Repeat("NULL", 42).ToArray();
		(Values[3], Values[4], Values[9], Values[11], Values[27]) = ("'E1'", "'2024-03-01 10:00:00'", "'ann'", "0", "'C1'");
		var Second = Enumerable.Repeat("NULL", 42).ToArray();
		// The second employee names a contact and a creating user name that nothing else has.
		(Second[3], Second[4], Second[9], Second[11], Second[27]) = ("'E2'", "'2024-03-02 10:00:00'", "'zed'", "1", "'C9'");
		Command.CommandText = $"CREATE TABLE Employees ({Columns}); INSERT INTO Employees VALUES ({string.Join(", ", Values)}), ({string.Join(", ", Second)});";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private sealed class Database : Module.LegacyDatabase
	{
		/// <summary>
		/// Rows of exactly the columns that the record's query selects, handed to its own parser in
		/// place of the query (whose dialect does not run here); a column that the parser reads and
		/// the query does not select fails the row as on a real run.
		/// </summary>
		private static PolymorphicDatabaseInvokerFunc<T> Parsed<T>(string Columns, params object?[][] Rows) => (_, _, _) =>
		{
			var Parser = typeof(T).GetMethod("Parser", BindingFlags.NonPublic | BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<T, DataReaderParserContext>>();
			var Table = new DataTable();
			foreach (var Name in Columns.Split(", "))
				Table.Columns.Add(Name, typeof(object));
			foreach (var Row in Rows)
				Table.Rows.Add([.. Row.Select(x => x ?? DBNull.Value)]);
			using var Reader = Table.CreateDataReader();
			var Context = DataReaderParserContext.Create(Reader);
			var Parsed = new List<T>();
			while (Reader.Read())
				Parsed.Add(Parser(Context));
			return Parsed.ToAsyncEnumerable();
		};

		private const string Audit = "Id, Created_At, Updated_At, Kind, Created_By, Updated_By, IsActive, Sequence";
		private static readonly DateTime At = new(2024, 3, 1, 10, 0, 0);

		private static Legacy.ActivityBase Activity(string Id, string Kind, decimal PercentComplete) => new()
		{
			Id = Id, Created_At = null, Updated_At = null, Created_By = null, Updated_By = null, IsActive = true, ExtendedById = Kind + "-1",
			Subject = "Call " + Id, Description = "Asked for the forms", Location = null, Priority = null, PercentComplete = PercentComplete,
			Date_From = new(2024, 3, 1, 9, 0, 0), Date_Till = null, Due_At = null,
			ContactId = ["C1"], TF_ContactId = [], CC_ContactId = ["C1"], AccountId = ["A1"],
		};

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => new[] { new Legacy.Account { Id = "A1", Created_At = null, Updated_At = null, Created_By = null, Updated_By = null, IsActive = true, UserName = "ann", ContactId = "C1" } }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[] { new Legacy.Contact
				{
					Id = "C1", Created_At = null, Updated_At = null, Created_By = null, Updated_By = null, IsActive = true, EntityId = "P1", ContactPostalAddressId = "",
					ContactPhoneNumberId = "", ContactFaxNumberId = "", ContactEmailAddressId = "M1", ContactSocialAddressId = "", ContactWebAddressId = "", Notes = "",
				} }.ToAsyncEnumerable() },
				{ Parsed<Legacy.Person>($"{Audit}, Name_Prefix, Name_First, Name_Middle, Name_Last, Name_Suffix, Name_Nickname, Anniversary, Birth_Date, Gender, Hobbies, MaritalStatus, Language, Profession, SSN, Notes",
					["P1", At, At, "people", "ann", "ann", 1, 1, null, "Ann", "", "Lee", null, null, null, new DateTime(1980, 5, 1), null, null, null, null, null, "123-45-6789", null],
					["P2", At, At, "people", "ann", "ann", 0, 2, null, "Bob", "", "Ray", null, null, null, null, null, null, null, null, null, null, null]) },
				// The second relationship names a contact that nothing has.
				{ Parsed<Legacy.Relationship>($"{Audit}, Contact1_Id_pf, Contact2_Id_pf, Contact1_Role, Contact2_Role",
					["R1", At, At, "relate", "ann", "ann", 1, 1, "C1", "C9", "Client", "Spouse"], ["R2", At, At, "relate", "ann", "ann", 1, 2, "C9", "C1", "Spouse", "Client"]) },
				{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.Company>() },
				{ (Connection, Type, Token) => new[] { new Legacy.ContactEmailAddress
				{
					Id = "M1", Created_At = null, Updated_At = null, Created_By = null, Updated_By = null, Type = "Work", Value = "ann@lee.test", DisplayOrder = 1, ParentContactId = "C1", Notes = "",
				} }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[]
				{
					new Legacy.ContactPhoneNumber { Id = "T1", Created_At = null, Updated_At = null, Created_By = null, Updated_By = null, Type = "Home", Value = "555 0101", DisplayOrder = 2, ParentContactId = "C1", Notes = "", CountryCodeId = "US" },
					new Legacy.ContactPhoneNumber { Id = "T2", Created_At = null, Updated_At = null, Created_By = null, Updated_By = null, Type = "Work", Value = "555 0202", DisplayOrder = 3, ParentContactId = "C1", Notes = "", CountryCodeId = "XX" },
				}.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[] { new Legacy.ContactFaxNumber { Id = "T3", Created_At = null, Updated_At = null, Created_By = null, Updated_By = null, Type = "Work", Value = "555 0303", DisplayOrder = 4, ParentContactId = "C1", Notes = "", CountryCodeId = "XX" } }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[] { new Legacy.ContactPostalAddress
				{
					Id = "S1", Created_At = null, Updated_At = null, Created_By = "ann", Updated_By = null, Type = "Home", DisplayOrder = 1, Street1 = "1 Main St\nUnit 4", Street2 = "Rear",
					City = "Springfield", Region = "IL", PostalCode = "62701", Notes = "", CountryId = "US", ParentContactId = "C1",
				} }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[] { new Legacy.ContactSocialAddress
				{
					Id = "L1", Created_At = null, Updated_At = null, Created_By = null, Updated_By = null, Platform = "Twitter", DisplayOrder = 1, Value = "@annlee", Notes = "", ParentContactId = "C1",
				} }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[] { new Legacy.Country
				{
					Id = "US", Created_At = null, Updated_At = null, Created_By = null, Updated_By = null, IsActive = true, Name = "United States", Name_Formal = "", Website_Domain = "us",
					GovernedBy = "", Capital = "", Type1 = "", Type2 = "", Currency_Code = "USD", Currency_Name = "", Phone_Prefix = "+1", Iso_Code2 = "US", Iso_Code3 = "USA", Iso_Number = "840",
					Language = "", Notes = "",
				} }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[]
				{
					Activity("9", "{bdbd71a9-b58b-4d19-abcb-8f880e9fdd6c}", 0),
					Activity("10", "{7b681671-4926-4ca1-a3fe-2b378bc29fdc}", 1),
					Activity("11", "{00000000-0000-0000-0000-000000000000}", 0),
				}.ToAsyncEnumerable() },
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
			Target_TimeZone = new() { Enabled = true, Value = "America/New_York" },
		});
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException, new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// The employee takes its names and e-mail from the person behind its contact; its creator
		// is the account whose user name the row names. The account is a user of its own, named
		// and mailed through the same contact.
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal(["A1", "E1", "E2"], Users.Select(x => x.Id));
		Assert.Equal(("Ann", "Lee", "ann@lee.test", PacketStatus.Active, "ann"), (Users[0].Final.FirstName, Users[0].Final.LastName, Users[0].Final.Email, Users[0].Final.Status, Users[0].Final.UserName));
		var User = Users[1];
		Assert.Equal(("Ann Lee", "ann@lee.test", PacketStatus.Deactivated, "A1"), (User.Final.FullName, User.Final.Email, User.Final.Status, User.Final.Created.By.Id));
		// An employee whose contact is unknown has no name or e-mail; an unknown creating user name
		// stands as the creator's id.
		Assert.Equal(("", "", PacketStatus.Active, "zed"), (Users[2].Final.FullName, Users[2].Final.Email, Users[2].Final.Status, Users[2].Final.Created.By.Id));

		// The activity's kind comes from the start of its extending id: a phone call, a finished
		// task, and an unknown kind that gives nothing.
		var Call = Assert.Single(await Context.DbSet<CommunicationPacket>().ToListAsync());
		Assert.Equal(("9", CommunicationPacketKind.PhoneCall), (Call.Id, Call.Final.Kind));
		Assert.Equal([("P1", CommunicationParticipatingPacketRole.From), ("P1", CommunicationParticipatingPacketRole.CC), ("A1", CommunicationParticipatingPacketRole.From)],
			(await Context.DbSet<CommunicationParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.Role)).OrderByDescending(x => x.Item1).ThenBy(x => x.Item2));
		var Task = Assert.Single(await Context.DbSet<TaskEntryPacket>().ToListAsync());
		Assert.Equal(("10", TaskEntryPacketStage.Completed), (Task.Id, Task.Final.Stage));

		// Every phone number is a mobile under the person behind its contact, a fax number a fax; its
		// country code is the prefix of its country, and an unknown country gives none.
		var Phones = (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("T1", PhoneAddressPacketKind.Mobile, "+1", "555 0101", "Home", "P1"), ("T2", PhoneAddressPacketKind.Mobile, "", "555 0202", "Work", "P1"),
			("T3", PhoneAddressPacketKind.Fax, "", "555 0303", "Work", "P1")],
			Phones.Select(x => (x.Id, x.Final.Kind, x.Final.CountryCode, x.Final.PhoneNumber, x.Final.Subject, x.Final.Parent.Id)));
		Assert.Equal(3, Phones[1].Final.DisplayOrder);

		// The street lines are split at their line breaks; the country takes the country's prefix,
		// as the agent reads it, and the creator is the account of the row's user name.
		var Postal = Assert.Single(await Context.DbSet<PostalAddressPacket>().ToListAsync());
		Assert.Equal(("S1", "1 Main St", "Unit 4", "Rear", "Springfield", "IL", "62701", "+1", "P1"),
			(Postal.Id, Postal.Final.Street1, Postal.Final.Street2, Postal.Final.Street3, Postal.Final.City, Postal.Final.Region, Postal.Final.PostalCode, Postal.Final.Country, Postal.Final.Parent.Id));
		Assert.Equal("A1", Postal.Final.Created.By.Id);

		var Social = Assert.Single(await Context.DbSet<SocialAddressPacket>().ToListAsync());
		Assert.Equal(("L1", "@annlee", "Twitter", "P1", MigrationDbContextTables.ContactPacket), (Social.Id, Social.Final.Alias, Social.Final.Platform, Social.Final.Parent.Id, Social.Final.Parent.Type));

		// A person is a contact, hidden where inactive; its birth date and social security number
		// are values of its custom fields.
		Assert.Equal([("P1", "Ann Lee", PacketStatus.Active), ("P2", "Bob Ray", PacketStatus.Hidden)],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Where(x => x.Final.Kind == ContactPacketKind.Person).Select(x => (x.Id, x.Final.FullName, x.Final.Status)).Order());
		Assert.Equal([("P1", "123-45-6789"), ("P1", CustomFieldValuePacket.StringValue(new DateOnly(1980, 5, 1)))],
			(await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket).Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());
		// A relationship links the people behind its contacts; an unknown contact keeps its own id.
		Assert.Equal([("R1", "P1", "C9", "Client"), ("R2", "C9", "P1", "Spouse")],
			(await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Child.Id, x.Final.Parent.Role)).Order());
	}
}
