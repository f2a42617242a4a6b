using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.SolvaLio;
using Legacy = UniversalMigrator.Extract.SolvaLio.Legacy;

namespace UniversalMigrator.Tests.Extract.SolvaLio;

/// <summary>
/// The SolvaLio extractor, as its engine joins its agents with every include on, over a SQLite
/// database the test builds with the tables its own queries name: rate classes, their users, users,
/// task entries and time activities. The contact, invoice, expense, expense template, practice area
/// and document file queries are in text tables that are not in this repository
/// (`ContactStringResources`, `Text.__SolvaLio`), so their rows are handed to the database in place
/// of those queries; the document file agent makes nothing of its rows.
/// </summary>
public sealed class ExtractSolvaLioTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"solvalio-{Guid.NewGuid():N}.sqlite");

	public ExtractSolvaLioTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// Task T2 is assigned to no one; time entry 2 is on no invoice.
		Command.CommandText = """
			CREATE TABLE rateclass (id, subject, created_at);
			INSERT INTO rateclass VALUES ('R1', 'Litigation', '2024-01-02'), ('R2', 'Advice', '2024-01-03');
			CREATE TABLE rateclassuser (id, rateclassid, userid, hourlyrate, created_at);
			INSERT INTO rateclassuser VALUES ('RU1', 'R1', 'U1', 250.5, '2024-01-02'), ('RU2', 'R2', 'U2', 180, '2024-01-02');
			CREATE TABLE tfWho (sysid, UserCode, UserName, UserInit, Office, Cell, Fax, Email, BillingRate, dtStamp, HasBeenDeleted);
			INSERT INTO tfWho VALUES (1, 'U1', 'Ann Lee', 'AL', '', '', '', 'ann@firm.test', 200, '2024-01-02', 0), (2, 'U2', 'Cal Fox', 'CF', '', '', '', '', 150, '2024-01-02', 1);
			CREATE TABLE taskentry (id, matterid, userid, subject, description, priority, duedate, duetime, completedate, completetime, iscomplete, created_at);
			INSERT INTO taskentry VALUES ('T1', 'M1', 'U1', 'File brief', 'By Friday', 5, '2024-03-05', '09:00', NULL, NULL, 0, '2024-03-01'),
				('T2', 'M2', '', 'Call client', '', 1, '2024-03-06', '10:00', '2024-03-06', '11:00', 1, '2024-03-01');
			CREATE TABLE tsActivity (sysid, Matter, SalesBatch, UserCode, ActivityDate, ActivityType, Activity, HourlyRate, Total, Description, dtStamp);
			INSERT INTO tsActivity VALUES (1, 'M1', 'I1', 'U1', '2024-02-01', 1, 360000, 200, 200, 'Drafting', '2024-02-01'),
				(2, 'M2', '', 'U2', '2024-02-02', 1, 90000, 150, 37.5, 'Call', '2024-02-02');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private static Legacy.Contact Contact(string Id, bool IsCompany, string Company, string First, string Last, string Email) => new()
	{
		Id = Id, ResponsibleAttorneyId = "U1", IsCompany = IsCompany, Company_Name = Company, Person_FirstName = First, Person_LastName = Last,
		Address1_Type = "Home", Address1_Line1 = IsCompany ? "" : "1 Main St", Address1_Line2 = "", Address1_City = IsCompany ? "" : "Leeds", Address1_Region = "", Address1_PostalCode = "",
		Address2_Type = "", Address2_Line1 = "", Address2_Line2 = "", Address2_City = "", Address2_Region = "", Address2_PostalCode = "",
		Phone1_Type = "Work", Phone1_Value = IsCompany ? "555-0101" : "", Phone2_Type = "", Phone2_Value = "", Phone3_Type = "", Phone3_Value = "",
		Email1_Type = "Work", Email1_Value = Email, Email2_Type = "", Email2_Value = "", Email3_Type = "", Email3_Value = "",
		Email_Billing = "", Note = IsCompany ? "" : "Referred", Created_At = new(2024, 1, 2),
	};

	/// <summary>
	/// The database, with the rows of the queries not in this repository in place of those queries.
	/// </summary>
	private sealed class Database : Legacy.LegacyDatabase
	{
		private static PolymorphicDatabaseInvokerFunc<T> Rows<T>(params T[] Items) => (_, _, _) => Items.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ Rows(Contact("C1", true, "Roe Ltd", "", "", "law@roe.test"), Contact("C2", false, "", "Dee", "Kay", "")) },
				{ Rows(new Legacy.PracticeArea { Id = "P1", Subject = "Family", Created_At = new(2024, 1, 2) }, new Legacy.PracticeArea { Id = "P2", Subject = "Probate", Created_At = new(2024, 1, 2) }) },
				{ Rows(new Legacy.ExpenseActivityTemplate { Id = "E1", Subject = "Copies", Description = "Per page", Rate = 0.1m }, new Legacy.ExpenseActivityTemplate { Id = "E2", Subject = "Courier", Description = "", Rate = 12m }) },
				{ Rows(new Legacy.ExpenseActivity { Id = "X1", MatterId = "M1", InvoiceId = "I1", UserId = "U1", ExpenseActivityTemplateId = "E1", Date = new(2024, 2, 3), Rate = 0.1m, Total = 5m, Description = "Copies", Created_At = new(2024, 2, 3) },
					new Legacy.ExpenseActivity { Id = "X2", MatterId = "M2", InvoiceId = "", UserId = "U2", ExpenseActivityTemplateId = "E2", Date = new(2024, 2, 4), Rate = 12m, Total = 12m, Description = "Courier", Created_At = new(2024, 2, 4) }) },
				{ Rows(new Legacy.Invoice { Id = "I1", ContactId = "C1", MatterId = "M1", StatementId = "S1", InvoiceDate = new(2024, 2, 28), DueDate = new(2024, 3, 28), Total = 205m, Outstanding = 5m, Created_At = new(2024, 2, 28) },
					new Legacy.Invoice { Id = "I2", ContactId = "C2", MatterId = "M2", StatementId = "S2", InvoiceDate = new(2024, 2, 28), DueDate = new(2024, 3, 28), Total = 0m, Outstanding = 0m, Created_At = new(2024, 2, 28) }) },
				{ Rows(new Legacy.DocumentFile { Id = "D1", MatterId = "M1", DisplayName = "Lease", ContentPath = "lease.pdf", Date = new(2024, 1, 5), Created_At = new(2024, 1, 5), Created_By_Initials = "AL" },
					new Legacy.DocumentFile { Id = "D2", MatterId = "M2", DisplayName = "Will", ContentPath = "will.pdf", Date = new(2024, 1, 6), Created_At = new(2024, 1, 6), Created_By_Initials = "CF" }) },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_EveryKind_FromTheDatabaseAndTheRowsHandedIn()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];
		Assert.Equal(["P1 Family", "P2 Probate"], await Rows<PracticeAreaPacket>(x => $"{x.Id} {x.Original.Subject}"));
		Assert.Equal(["R1 Litigation", "R2 Advice"], await Rows<RateClassPacket>(x => $"{x.Id} {x.Original.Subject}"));
		// Each user sits in its rate class at that class's rate and in the default class at its own
		// billing rate.
		var Default = RateClassPackets.DefaultId();
		Assert.Equal([$"{Default} U1 200.0", $"{Default} U2 150.0", "R1 U1 250.5", "R2 U2 180.0"],
			await Rows<RateClassParticipatingEntityPacket>(x => $"{x.Original.RateClass.Id} {x.Original.Participant.Id} {x.Original.HourlyRate}"));

		// A company is named by its company name, a person by first and last name; blank address,
		// phone and e-mail slots make none.
		Assert.Equal([$"C1 {ContactPacketKind.COMPANY} Roe Ltd", $"C2 {ContactPacketKind.PERSON} Dee Kay"],
			await Rows<ContactPacket>(x => $"{x.Id} {x.Original.Kind} {(x.Original.Kind == ContactPacketKind.COMPANY ? x.Original.FullName : $"{x.Original.FirstName} {x.Original.LastName}")}"));
		Assert.Equal(["C2 Home 1 Main St Leeds"], await Rows<PostalAddressPacket>(x => $"{x.Original.Parent.Id} {x.Original.Subject} {x.Original.Street1} {x.Original.City}"));
		Assert.Equal(["C1 Work 555-0101"], await Rows<PhoneAddressPacket>(x => $"{x.Original.Parent.Id} {x.Original.Subject} {x.Original.PhoneNumber}"));
		Assert.Equal(["C1 Work law@roe.test"], await Rows<EmailAddressPacket>(x => $"{x.Original.Parent.Id} {x.Original.Subject} {x.Original.Value}"));
		Assert.Equal(["C2 Referred"], await Rows<NotePacket>(x => $"{x.Original.Parent.Id} {x.Original.Description.Text}"));

		// Tasks under their matters (a priority above 3 is high), assigned to their users where
		// they name one.
		Assert.Equal([$"T1 File brief {TaskEntryPacketStage.Pending} {TaskEntryPacketPriority.High} 09:00 False", $"T2 Call client {TaskEntryPacketStage.Complete} {TaskEntryPacketPriority.Low} 10:00 True"],
			await Rows<TaskEntryPacket>(x => $"{x.Id} {x.Original.Subject} {x.Original.Stage} {x.Original.Priority} {x.Original.Due.At:HH:mm} {x.Original.Completed.At is not null}"));
		Assert.Equal(["T1 M1", "T2 M2"], await Rows<TaskEntryRelatedEntityPacket>(x => $"{x.Original.TaskEntry.Id} {x.Original.RelatedTo.Id}"));
		Assert.Equal(["T1 U1"], await Rows<TaskEntryAssignedToEntityPacket>(x => $"{x.Original.TaskEntry.Id} {x.Original.AssignedTo.Id}"));

		// Expense templates; time entries (the activity column in hundredths of seconds) and expenses
		// under their matters, users and invoices; invoices with their contacts and matters.
		Assert.Equal(["E1 Copies 0.1", "E2 Courier 12.0"], await Rows<ExpenseActivityTemplatePacket>(x => $"{x.Id} {x.Original.Subject} {x.Original.Unit.Rate}"));
		Assert.Equal(["1 Drafting 01:00:00 200.0 M1 I1 U1", "2 Call 00:15:00 37.5 M2  U2"],
			await Rows<TimeActivityPacket>(x => $"{x.Id} {x.Original.Description} {x.Original.Duration} {x.Original.Total.Override} {x.Original.Parent.Id} {x.Original.ArInvoice.Id} {x.Original.User.Id}"));
		Assert.Equal(["X1 5.0 M1 I1 U1 E1", "X2 12.0 M2  U2 E2"],
			await Rows<ExpenseActivityPacket>(x => $"{x.Id} {x.Original.Total.Override} {x.Original.Parent.Id} {x.Original.ArInvoice.Id} {x.Original.User.Id} {x.Original.ExpenseActivityTemplate.Id}"));
		Assert.Equal(["I1 2024-03-28 205.0 5.0", "I2 2024-03-28 0.0 0.0"], await Rows<ArInvoicePacket>(x => $"{x.Id} {x.Original.Due.At:yyyy-MM-dd} {x.Original.Total.Override} {x.Original.Outstanding.Override}"));
		Assert.Equal([$"I1 {MigrationDbContextTables.ContactPacket} C1", $"I1 {MigrationDbContextTables.MatterPacket} M1", $"I2 {MigrationDbContextTables.ContactPacket} C2", $"I2 {MigrationDbContextTables.MatterPacket} M2"],
			await Rows<ArInvoiceRelatedEntityPacket>(x => $"{x.Original.ArInvoice.Id} {x.Original.RelatedTo.Type} {x.Original.RelatedTo.Id}"));
		Assert.Empty(await Rows<DocumentFilePacket>(x => x.Id));
	}
}
