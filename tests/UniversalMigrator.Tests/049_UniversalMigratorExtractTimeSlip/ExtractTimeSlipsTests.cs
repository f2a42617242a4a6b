using System.Collections.Immutable;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.TimeSlips;
using Legacy = UniversalMigrator.Extract.TimeSlips.Legacy;

namespace UniversalMigrator.Tests.Extract.TimeSlips;

/// <summary>
/// The TimeSlips extractor over a SQLite database the test builds with the tables whose queries are
/// plain SQL (the slips, the invoices, the contacts' and users' field values). The other readers'
/// rows are handed to the database in their place: the client-matter and bill-image queries are in
/// text tables that are not in this repository (`Sql.ClientMatters`, `METADATA.SqlCommandText`);
/// the name, rate level, rate rule and trust balance queries name SQL Server's dbo schema, and the
/// user, text snippet and field definition readers send a bare table name, neither of which SQLite
/// takes.
/// </summary>
public sealed class ExtractTimeSlipsTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"timeslips-{Guid.NewGuid():N}.sqlite");

	public ExtractTimeSlipsTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// A duration is in seconds. A slip's text has a length in its bytes 6 and 7 (one more than
		// the text) and starts at byte 8; the first slip has none (the mistake), so its activity
		// code's name describes it. The users' field values have their id column last.
		Command.CommandText = """
			CREATE TABLE BUCH (BCZahler, BCEvent, BCAutonummer, BCTyp, BCStatus, BCBetrag, BCAkte, BCVon, BCBis, BCStunden, BCMenge, BCPreis, BCErstellt,
				BCRENr, BCRDatum, BCText, BCInit, BCGruppe, BCKPeriode, BCKSatz, BCKBetrag);
			INSERT INTO BUCH VALUES (100, 1, 100, 1, 1, 0, 7, 45352, 45352, 5400, 0, 0, 0, 0, 0, NULL, 1, 20, 1, 200, 0),
				(101, 1, 101, 2, 1, 0, 8, 45353, 45353, 0, 2000, 15, 0, 0, 0, X'0000000000000700436F70696573', 2, 21, 0, 0, 0);
			CREATE TABLE sortedinvoices (id, listid, invoicenumber, listitemreference, listitemnumber, matterdescription, dateentered, chargefees, chargecosts,
				chargeinterest, taxfees, taxcosts, totalamount, balance, duedate);
			INSERT INTO sortedinvoices VALUES (1, 0, 5, 7, 'DOE-1', NULL, 45352, 300, 20, 0, 0, 0, 320, 120, 45382),
				(2, 0, 6, 8, 'ACME-2', NULL, 45353, 100, 0, 0, 0, 0, 100, 0, 45383);
			CREATE TABLE Contact_CustomData (Cust_ID, Referral, Tier);
			INSERT INTO Contact_CustomData VALUES (7, 'Web', 'Gold'), (8, 'Ad', 'Silver');
			CREATE TABLE User_CustomData (BarNumber, Cust_ID);
			INSERT INTO User_CustomData VALUES ('B-1', 1), ('B-2', 2);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private static Legacy.Name Name(long Id, Legacy.NameType Type, string Nickname1, string Nickname2, string FullName, long Classification) => new()
	{
		Id = Id, NameType = Type, Nickname1 = Nickname1, Nickname2 = Nickname2, FullName = FullName, Classification = Classification, Flags = 0, DocPath = "",
	};

	private static Legacy.ClientMatter ClientMatter(long Id, string InReferenceTo) => new()
	{
		Id = Id,
		Address1_Line1 = "1 Main St", Address1_Line2 = "", Address1_Line3 = "", Address1_Line4 = "", Address1_City = "Springfield", Address1_Region = "IL", Address1_PostalCode = "62701",
		Address2_Line1 = "", Address2_Line2 = "", Address2_Line3 = "", Address2_Line4 = "", Address2_City = "", Address2_Region = "", Address2_PostalCode = "",
		Phone1 = "555-0100", Phone2 = "", Phone3 = "", Email = $"c{Id}@doe.test", InReferenceTo = InReferenceTo, Notes = "", AdditionalEmails = [],
	};

	private static Legacy.CustomFieldDefinition Definition(long Id, Legacy.CustomFieldDefinitionParentType Parent, Legacy.CustomFieldDefinitionType Type, int Index, string Subject, params string[] Extra) => new()
	{
		Id = Id, GroupIndex = 0, ParentType = Parent, FieldType = Type, Subject = Subject, Required = false, FieldIndex = Index, Extra = [.. Extra],
	};

	private sealed class Database : Legacy.LegacyDatabase
	{
		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => Rows(Name(1, Legacy.NameType.User, "", "AL", "Ann Lee", 1), Name(2, Legacy.NameType.User, "", "BK", "Bob King", 1),
					Name(7, Legacy.NameType.Client, "", "DOE-1", "Jo Doe", 1), Name(8, Legacy.NameType.Client, "", "ACME-2", "Acme Corp", 255),
					Name(20, Legacy.NameType.ActivityCode, "Call", "T1", "Telephone call", 1), Name(22, Legacy.NameType.ActivityCode, "Draft", "T2", "Drafting", 1),
					Name(21, Legacy.NameType.ExpenseCode, "Copy", "E1", "Photocopies", 1), Name(23, Legacy.NameType.ExpenseCode, "Post", "E2", "Postage", 1)) },
				{ (Connection, Type, Token) => Rows(new Legacy.User { Id = 1, Initials = "AL", EmailAddresses = ["ann@lee.test"] }, new Legacy.User { Id = 2, Initials = "BK", EmailAddresses = ["bob@king.test"] }) },
				{ (Connection, Type, Token) => Rows(new Legacy.TextSnippet { Id = 3, Abbreviation = "tc", Expansion = @"{\rtf1\ansi Telephone call}" }, new Legacy.TextSnippet { Id = 4, Abbreviation = "lv", Expansion = "Left voicemail" }) },
				{ (Connection, Type, Token) => Rows(ClientMatter(7, "Estate of Doe"), ClientMatter(8, "Lease")) },
				{ (Connection, Type, Token) => Rows(
					Definition(30, Legacy.CustomFieldDefinitionParentType.Contact, Legacy.CustomFieldDefinitionType.Text, 0, "Referral"),
					Definition(31, Legacy.CustomFieldDefinitionParentType.Contact, Legacy.CustomFieldDefinitionType.List, 1, "Tier", "Gold", "Silver"),
					Definition(32, Legacy.CustomFieldDefinitionParentType.User, Legacy.CustomFieldDefinitionType.Text, 0, "Bar number"),
					Definition(33, Legacy.CustomFieldDefinitionParentType.User, Legacy.CustomFieldDefinitionType.GroupHeaders, 0, "", "Main")) },
				{ (Connection, Type, Token) => Rows(new Legacy.RateTable { Id = 7, NameType = Legacy.NameType.Client, Type = Legacy.RateLevelType.Hourly, Rates = ImmutableDictionary<long, decimal>.Empty.Add(1, 200).Add(2, 150) },
					new Legacy.RateTable { Id = 8, NameType = Legacy.NameType.Client, Type = Legacy.RateLevelType.Hourly, Rates = ImmutableDictionary<long, decimal>.Empty.Add(1, 250) }) },
				{ (Connection, Type, Token) => Rows(new Legacy.RateRuleList { Id = 7, DefaultClientId = null, DefaultRateLevel = 1, DefaultRateSource = Legacy.RateSource.Client,
					Rules = [new Legacy.RateRule { NameId = 2, Source = Legacy.RateSource.User, Level = 2 }] }) },
				{ (Connection, Type, Token) => Rows(new Legacy.MatterTrustBalance { Id = 7, MatterId = 7, BookId = 1, AccountName = "Trust", Balance = 500 },
					new Legacy.MatterTrustBalance { Id = 8, MatterId = 8, BookId = 1, AccountName = "Trust", Balance = 75 }) },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private Module.MigrationEngineOptions Options => EngineRun.EveryInclude(new Module.MigrationEngineOptions
	{
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Target_TimeZone = new(),
	});

	[Fact]
	public async Task Extract_UsersContactsMattersFieldsRatesSlipsAndInvoices()
	{
		// The invoice query keeps a `#where` marker that nothing fills in and that SQLite does not take
		// (on a database where `#` opens a comment it is one), so the invoices stop there and the bill
		// images after them (`METADATA.SqlCommandText`) are not reached.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException && x.Message.Contains("#where"), new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// A user takes its name from the name record with its id, and is live while that is open.
		Assert.Equal([("1", "AL", "Ann", "Lee", "ann@lee.test", PacketStatus.Real), ("2", "BK", "Bob", "King", "bob@king.test", PacketStatus.Real)],
			(await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.FirstName, x.Final.LastName, x.Final.Email, x.Final.Status)));
		// A snippet's rich text becomes plain text.
		Assert.Equal([("lv", "Left voicemail"), ("tc", "Telephone call")], (await Context.DbSet<TextSnippetPacket>().ToListAsync()).Select(x => (x.Final.ReferenceCode, x.Final.Description.Trim())).Order());

		// A contact's code and name come from its name record; a deleted name marks it deleted.
		Assert.Equal([("7", "DOE-1", PacketStatus.Open), ("8", "ACME-2", PacketStatus.Deleted)], (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Status)));
		Assert.Equal(2, (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Count(x => x.Final.Street1 == "1 Main St" && x.Final.City == "Springfield"));
		Assert.Equal(["c7@doe.test", "c8@doe.test"], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => x.Final.Value).Order());
		// Each client row is also a matter of its own client, described by its reference line.
		Assert.Equal([("7", "7", "Jo Doe", "Estate of Doe"), ("8", "8", "Acme Corp", "Lease")],
			(await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ClientContact.Id, x.Final.Subject, x.Final.Description)));

		// Each contact field stands for contacts and matters, keyed by its place; a list field's choices
		// become presets, and a group header a category of the user fields.
		Assert.Equal([("0,mm_cnt_Contact", "Referral", CustomFieldDefinitionPacketKind.TextLine), ("0,mm_mat_Matter", "Referral", CustomFieldDefinitionPacketKind.TextLine), ("0,mm_usr_User", "Bar number", CustomFieldDefinitionPacketKind.TextLine),
			("1,mm_cnt_Contact", "Tier", MigrationDbContextTables.CustomFieldPresetPacket), ("1,mm_mat_Matter", "Tier", MigrationDbContextTables.CustomFieldPresetPacket)],
			(await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Where(x => x.Final.DisplayOrder is not null).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Kind)));
		Assert.Equal([("1,mm_cnt_Contact", "Gold"), ("1,mm_cnt_Contact", "Silver"), ("1,mm_mat_Matter", "Gold"), ("1,mm_mat_Matter", "Silver")],
			(await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Select(x => (x.Final.CustomFieldDefinition.Id, x.Final.Subject)).Order());
		Assert.Equal([("0,mm_usr_User", "Main")], (await Context.DbSet<CustomFieldCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)));
		// A field value is read by its column's place; a list value names its preset. The name record
		// gives the fixed fields.
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value)).ToList();
		Assert.Equal([("1", "0,mm_usr_User", "B-1"), ("2", "0,mm_usr_User", "B-2")], Values.Where(x => x.Item2.EndsWith("User")).Order());
		Assert.Equal([("0,mm_cnt_Contact", "Web"), ("1,mm_cnt_Contact", "1,mm_cnt_Contact,Gold"), ("mm_cnt_Contact,FULLNAME", "Jo Doe"), ("mm_cnt_Contact,NICKNAME2", "DOE-1")],
			Values.Where(x => x.Item1 == "7" && x.Item2.Contains("Contact")).Select(x => (x.Item2, x.Item3)).Order());
		Assert.Equal(20, Values.Count);

		// The slip without text takes its activity code's subject; a time slip's total is its rate by
		// its hours, an expense's its price by its count in thousandths.
		Assert.Equal([("100", "Call", TimeSpan.FromMinutes(90), 300m, "7", "1", "20")],
			(await Context.DbSet<TimeActivityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Description, x.Final.Duration, x.Final.Total.Override, x.Final.Parent.Id, x.Final.User.Id, x.Final.TimeActivityTemplate.Id)));
		Assert.Equal([("101", "Copies", 2m, 30m, "8", "2", "21")],
			(await Context.DbSet<ExpenseActivityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Description, x.Final.Unit.Count, x.Final.Total.Override, x.Final.Parent.Id, x.Final.User.Id, x.Final.ExpenseActivityTemplate.Id)));
		Assert.Equal([("20", "T1", "Call"), ("22", "T2", "Draft")], (await Context.DbSet<TimeActivityTemplatePacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject)).Order());
		Assert.Equal([("21", "E1", "Copy"), ("23", "E2", "Post")], (await Context.DbSet<ExpenseActivityTemplatePacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject)).Order());

		// A client's rate class gives every user its default level unless a rule names another.
		Assert.Equal([("7", "1", 200m), ("7", "2", 150m)], (await Context.DbSet<RateClassParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.RateClass.Id, x.Final.Participant.Id, x.Final.HourlyRate)).Order());
		Assert.Equal([("7", "7"), ("8", "8")], (await Context.DbSet<RateClassAssignedToEntityPacket>().ToListAsync()).Select(x => (x.Final.RateClass.Id, x.Final.AssignedTo.Id)).Order());
		Assert.Equal([("7", "Trust"), ("8", "Trust")], (await Context.DbSet<GlBankAccountPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("7", "7", 500m, "7"), ("8", "8", 75m, "8")], (await Context.DbSet<GlActivityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Amount, x.Final.GlBankAccount.Id)).Order());
		Assert.Empty(await Context.DbSet<ArInvoicePacket>().ToListAsync());
	}
}
