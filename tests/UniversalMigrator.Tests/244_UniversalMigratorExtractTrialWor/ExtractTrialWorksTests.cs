using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Engine;
using Legacy = UniversalMigrator.Extract.TrialWorks.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.TrialWorks;
using Agent = UniversalMigrator.Extract.TrialWorks.Agents.MatterNoteAgent_Note;

namespace UniversalMigrator.Tests.Extract.TrialWorks;

/// <summary>
/// The TrialWorks extractor over a SQLite database holding the tables whose queries the records
/// give: the intake log (intakes and offices), case types, case stages, statute fields, time and
/// expense entries. The note and client queries sit in text tables that are not in this
/// repository, so their rows are handed to the legacy database in their place.
/// Unserved: every other reader. Their query text is not in the repository (contacts, adverse
/// parties, other attorneys, cases, style fields, the mail, medical, memo, pleading, ancillary,
/// appeal and contact document lists), is a bare table name that no database runs (research,
/// subpoena, trial material and witness documents, docket assignees), is not SQL (the user name
/// table's column list), or names a SQL Server schema (dbo) or columns that its parser does not
/// read (the user table), or it was not made here for want of time (the other document tables,
/// docket, marketing fields, case contacts and contact types).
/// </summary>
public sealed class ExtractTrialWorksTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"trialworks-{Guid.NewGuid():N}.sqlite");

	public ExtractTrialWorksTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE INTAKE_LOG (IL_RECORD_ID, IL_PRACTICE_AREA, IL_OFFICE, OFFICE, IL_STATUS, IL_TITLE, IL_SUMMARY, IL_NOTES, LINKED_CONTACT_ID, FIRST_NAME, MIDDLE_NAME, LAST_NAME,
				ADDRESS1, CITY, STATE, ZIP, PRIMARY_PHONE, HOME_PHONE, CAR_PHONE, EMAIL_ADDRESS, DATE_OF_BIRTH, SOCIAL_SECURITY_NO, PRIMARY_CONTACT_ID, MATTER_ID, DATE_CREATED, IL_OPEN_BY);
			INSERT INTO INTAKE_LOG VALUES (8, 'PI', 'Austin', 'Austin', 'Open', 'Car crash', 'Rear-ended', NULL, 0, 'Ann', NULL, 'Lee', '1 Main St', 'Austin', 'TX', '78701', '555-0101', NULL, NULL, 'ann@lee.test', NULL, NULL, 0, 7, '2024-02-01', 'ad');
			INSERT INTO INTAKE_LOG VALUES (9, 'WC', 'Dallas', 'Dallas', 'Open', 'Fall', NULL, NULL, 5, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 0, 0, '2024-02-02', 'ad');
			CREATE TABLE CASETYPE_TABLE (PRACTICE_CODES, DESCRIPTION);
			INSERT INTO CASETYPE_TABLE VALUES ('PI', 'Personal injury'), ('WC', 'Workers comp');
			CREATE TABLE CaseStatusTypes (Subject, Description);
			INSERT INTO CaseStatusTypes VALUES ('Open', 'Being worked'), ('Settled', NULL);
			CREATE TABLE custom_SOL_Matter (UDF_ANSI_NULL, flagIsMatter, recordID, customFieldID, Ref4595, Ref4597, SOL_DateDOA, SOL_Date, SOL_Type, SOL_Complied, SOL_CompliedWho, SOL_ExtensionDate);
			CREATE TABLE CustomFieldValue (CustomFieldValueID, UDF_ANSI_NULL, flagIsMatter, recordID, customFieldID);
			INSERT INTO custom_SOL_Matter VALUES (0, 1, 7, 3, 5, 7, '2023-05-01', '2025-05-01', 'Negligence', 0, NULL, NULL), (0, 1, 6, 3, 4, 6, NULL, '2026-01-01', NULL, 1, NULL, NULL);
			INSERT INTO CustomFieldValue VALUES (90, 0, 1, 7, 3), (91, 0, 1, 6, 3);
			CREATE TABLE Activity_Time (Fx_Act_Id, Fx_Mt_Id, Fx_User_Id, F_Dt, F_Dol_Rate, F_hr_Dur, Ft_Manual_Bill_Amount, F_Descrip, Fx_Task_Id, Fx_Code_Activity, F_Bl_Billable, F_Bl_Id, F_Bl_Cleared, Ft_Bill_Date, Ft_Last_Updated);
			INSERT INTO Activity_Time VALUES (30, 7, 'ad', '2024-03-01', 200, '1.500', 0, 'Drafting', NULL, NULL, 1, 1, 0, '2024-04-01', '2024-03-01'), (31, 7, 'ad', '2024-03-02', 200, '0.250', 0, 'Call', NULL, NULL, 1, 0, 0, NULL, '2024-03-02');
			CREATE TABLE Activity_Expense (Fx_Act_Id, Fx_Mt_Id, F_Dt, Fx_Task_Id, F_Descrip, F_Payee, F_Dol_Cost, F_tx_Link, F_Account, F_Chkno, F_Bl_Id, F_Typist, F_Dol_Reduction, F_Bl_Firm, Ft_Manual_Bill_Amount, Ft_Last_Updated, Fx_User_Id_Last_Updated);
			INSERT INTO Activity_Expense VALUES (40, 7, '2024-03-01', NULL, 'Filing fee', 'Court', 50, NULL, NULL, NULL, 1, NULL, 0, 0, 0, '2024-03-01', 'ad'), (41, 6, '2024-03-03', NULL, 'Copies', NULL, 12.5, NULL, NULL, NULL, 0, NULL, 0, 0, 0, '2024-03-03', 'ad');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// The legacy database with the note and client rows in place of their queries.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		private static Legacy.MatterNote_Note Note(long Id, long? Case, long? Intake) => new()
		{
			Id = Id, MatterId_CaseTable = Case, MatterId_Intake = Intake, Date = new DateTime(2024, 3, 1), Subject = $"Note {Id}", Description = "Called the client.",
			Created_At = null, Updated_At = null, Created_By_Name = null, Updated_By_Name = null,
		};

		private static IAsyncEnumerable<Legacy.MatterNote_Note> Notes(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { Note(1, 7, null), Note(2, 7, 8), Note(3, null, null) }.ToAsyncEnumerable();

		private static Legacy.Contact_Client Client(long Id, long Contact, long Matter, string Gender) => new()
		{
			Id = Id, ContactId = Contact, MatterId = Matter, IsPlaintiff = true, IsDefendant = false,
			Address_Lines = "", Address_City = "", Address_Region = "", Address_PostalCode = "", Address_Country = "",
			Phone_Office = "", Phone_Office_Extension = "", Phone_Cell = "", Phone_Pager = "", Phone_Other = "", Phone_Fax = "", Phone_Home = "",
			Email = "", Notes = "", Injuries = "", Custom_SSN = "", Custom_DateOfAccident = null, Custom_DOB = null, Custom_SOL = null, Custom_Gender = Gender, Custom_Marital = "",
		};

		private static IAsyncEnumerable<Legacy.Contact_Client> Clients(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { Client(11, 5, 7, "F"), Client(12, 4, 6, "M") }.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers { { Notes }, { Clients } };
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_IntakesStagesFieldsActivitiesAndNotes()
	{
		var Target = new LegacyDatabaseConnection { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite };
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions { Target_Database = Target });

		// The readers named above as unserved fail on the test's database.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException, new Database { Connection = Target });

		using var Context = Store.Connect();
		// An intake whose linked contact is 0 (none) makes its own contact, address, phone and
		// e-mail; intake 9 names contact 5, whose row the hidden contact query would give.
		var Intake8 = Agent.Id_Matter_Intake(8);
		Assert.Equal([(Intake8, "Car crash", Intake8, "PI"), (Agent.Id_Matter_Intake(9), "Fall", Agent.Id_Contact_Contacts(5), "WC")],
			(await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.ClientContact.Id, x.Final.PracticeArea.Id)).Order());
		Assert.Equal([(Intake8, "Ann Lee")], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName)));
		Assert.Equal([("Austin", Intake8)], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.City, x.Final.Parent.Id)));
		Assert.Equal([("555-0101", Intake8)], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.PhoneNumber, x.Final.Parent.Id)));
		Assert.Equal([("ann@lee.test", Intake8)], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)));
		Assert.Equal([("PI", "Personal injury"), ("WC", "Workers comp")], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal(["Austin", "Dallas"], (await Context.DbSet<OfficePacket>().ToListAsync()).Select(x => x.Final.Subject).Order());
		var Stages = (await Context.DbSet<MatterStagePacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal(["Open", "Settled"], Stages.Select(x => x.Final.Subject));
		Assert.Equal("Being worked", Stages[0].Final.Description);

		// Time and expense stand on their case; a billed entry on the billed invoice, the others on the write-off credit.
		var Case7 = Agent.Id_Matter_CaseTable(7);
		Assert.Equal([(Case7, TimeSpan.FromMinutes(90), VirtualRecords.Invoice.Billed_But_No_InvoiceId), (Case7, TimeSpan.FromMinutes(15), Module.Agents.WriteOffServices.Id_Invoice_Credit())],
			(await Context.DbSet<TimeActivityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Parent.Id, x.Final.Duration, x.Final.ArInvoice.Id)));
		Assert.Equal([(Case7, VirtualRecords.Invoice.Billed_But_No_InvoiceId), (Agent.Id_Matter_CaseTable(6), Module.Agents.WriteOffServices.Id_Invoice_Credit())],
			(await Context.DbSet<ExpenseActivityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Parent.Id, x.Final.ArInvoice.Id)));

		// The definitions are stored once though the engine lists their agent twice. Blank statute
		// fields make no value; the clients' genders stand on their contacts.
		Assert.Equal(45, (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Count);
		Assert.Empty(await Context.DbSet<ErrorPacket>().ToListAsync());
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value)).ToList();
		Assert.Equal([
			(Agent.Id_Contact_Contacts(4), CustomFieldDefinitionPacketNames.Gender, "M"), (Agent.Id_Contact_Contacts(5), CustomFieldDefinitionPacketNames.Gender, "F"),
			(Agent.Id_Matter_CaseTable(6), nameof(Legacy.MatterCustomFieldValue_Sol.SOL_Complied), "True"), (Agent.Id_Matter_CaseTable(6), CustomFieldDefinitionPacketNames.Statute_Date, "2026-01-01T00:00:00.0000000"),
			(Case7, CustomFieldDefinitionPacketNames.Accident_Date, "2023-05-01T00:00:00.0000000"), (Case7, nameof(Legacy.MatterCustomFieldValue_Sol.SOL_Complied), "False"),
			(Case7, nameof(Legacy.MatterCustomFieldValue_Sol.SOL_Type), "Negligence"), (Case7, CustomFieldDefinitionPacketNames.Statute_Date, "2025-05-01T00:00:00.0000000")],
			Values.Order());

		// A note stands under each case and intake it names; one that names none is left out. Each intake has its intake note.
		Assert.Equal([("IntakeNotes", Intake8), ("IntakeNotes", Agent.Id_Matter_Intake(9)), ("Note 1", Case7), ("Note 2", Case7), ("Note 2", Intake8)],
			(await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.Parent.Id)).Order());
	}
}
