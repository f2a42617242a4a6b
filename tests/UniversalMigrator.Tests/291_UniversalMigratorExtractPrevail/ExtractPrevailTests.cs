/*
 * Runs the case-database extractor end to end against sources built for each test, then reads
 * every packet kind back from the test store and compares it with fixed expectations. The
 * constructor writes document files under a temporary root and creates a SQLite file whose tables
 * feed the module's own readers and two whole-table row parsers. The nested Database class maps
 * every other kind to fixed in-memory rows. The single test enables every include and runs the
 * engine into Store, then renders each packet as a string so that ordinally sorted lists can be
 * compared whatever the storage order. Dispose releases the store, clears pooled SQLite
 * connections and deletes the root folder.
 */
using System.Collections.Immutable;
using System.Data;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Legacy = UniversalMigrator.Extract.Prevail.Legacy;
using Module = UniversalMigrator.Extract.Prevail;

namespace UniversalMigrator.Tests.Extract.Prevail;

/// <summary>
/// The case database extractor, run with every include through the engine's own phase list. The
/// matters, contact e-mail/phone/web addresses, text messages, tasks, ledger-matter links and case
/// types are read by their own queries from a SQLite database the test builds; the contacts and
/// calendar entries, whose queries are SQL Server only, by their own parsers from tables of exactly
/// their queries' columns; every other kind is handed in place of its reader, whose query or column
/// text is in Legacy/Properties/TextTables.cs (not in this repository) or is a bare table name
/// (custom field definitions, damages). The documents are files under the content root.
/// Unserved: document template records and case types, which no agent of the engine reads
/// (DocumentTemplateAgent is abstract and not listed); the case types are listed after the run.
/// </summary>
public sealed class ExtractPrevailTests : IDisposable
{
	/// <summary>
	/// Receives every packet the run writes. The test reads it back through Connect after the run,
	/// and it is disposed before the folder is deleted.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// xUnit builds a new instance for each test, so each run gets its own empty folder. The SQLite
	/// file at Source lives inside it too, so the one recursive delete in Dispose removes both the
	/// documents and the database.
	/// </summary>
	private readonly string Root = Directory.CreateTempSubdirectory("prevail-").FullName;
	private string Source => Path.Combine(Root, "prevail.sqlite");

	/// <summary>
	/// Everything the run reads has to exist before the test body starts, so both the content root
	/// and the database are built here.
	/// </summary>
	public ExtractPrevailTests()
	{
		// The content root: the templates, and each matter's history folder holding the files
		// that its history, evidence, medical, employment, ledger and text records list, and the
		// attachments of each.
		foreach (var (Folder, Name) in new[]
		{
			("Templates", "Letter.txt"), ("Templates", "Release.txt"),
			("History/M1", "letter.pdf"), ("History/M1", "h1.txt"), ("History/M2", "h2.txt"), ("History/M1", "ev1.pdf"), ("History/M1", "ea1.txt"), ("History/M2", "ea2.txt"),
			("History/M1", "med1.pdf"), ("History/M1", "ma1.txt"), ("History/M2", "ma2.txt"), ("History/M1", "emp1.pdf"), ("History/M1", "ema1.txt"), ("History/M2", "ema2.txt"),
			("History/M1", "led1.pdf"), ("History/M1", "la1.txt"), ("History/M2", "la2.txt"), ("History/M1", "sms1.txt"),
		})
		{
			// Creating a folder that already exists does nothing, so History/M1 can repeat in the
			// list. Each file holds its own name plus " bytes" (letter.pdf holds "letter.pdf
			// bytes"), which lets the document assertion strip the suffix and check that each
			// packet points at the right file.
			Directory.CreateDirectory(Path.Combine(Root, Folder));
			File.WriteAllText(Path.Combine(Root, Folder, Name), $"{Name} bytes");
		}
		// Microsoft.Data.Sqlite creates the file on open when it is missing, so no empty file has
		// to be made first.
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// The tables declare columns without types, so SQLite stores whatever each row gives. The
		// rows are chosen to hit particular cases. M1 is active with a blank co-attorney and case
		// manager, while M2 is inactive and archived with a disposition date. S1 is outbound and
		// S2 inbound. ContactExtraInfo row X4 and case type T9 belong to exchange profile 2 and
		// are expected to be absent. K9 has blank names and NULL work columns.
		Command.CommandText = """
			CREATE TABLE matter (id, case_number, location_id, case_type_id, file_stage_id, active, archived, name, attorney_id, co_attorney_id, case_manager_id,
				appointment_details, company_name, disposition_date, last_paid_date, signed_date, injury_date, disability_date, sol_date, retained_date,
				injury_location, s_disposition_time, date_opened, user_created, date_modified, user_modified, Text1);
			INSERT INTO matter VALUES
				('M1', 'C-1', 'PI', 'T1', 'S1', 1, 0, 'Lee v Smith', 'U1', '', '', 'Call client', 'Referred by Bob', NULL, NULL, NULL, '2023-12-01', NULL, '2025-12-01', '2024-01-05', 'Main St', NULL, '2024-01-05 10:00:00', 'U1', '2024-01-06 10:00:00', 'U1', 'Rear-ended'),
				('M2', 'C-2', 'PI', 'T1', 'S1', 0, 1, 'Old case', 'U2', '', 'U1', '', '', '2023-02-01', NULL, NULL, NULL, NULL, NULL, NULL, '', NULL, '2023-01-05 10:00:00', 'U1', '2023-02-01 10:00:00', 'U1', NULL);
			CREATE TABLE Text_Messages (Id, Matter_ID, Link_ID, File, Sent_Date, Sent_Time, Outbound, Phone_Number, Comment_Text, created, author);
			INSERT INTO Text_Messages VALUES
				('S1', 'M1', '', 'sms1.txt', '2024-02-01', '09:30:00', 1, '555-0101', 'On my way', '2024-02-01 09:30:00', 'U1'),
				('S2', 'M2', '', NULL, '2024-02-02', '10:00:00', 0, '555-0102', 'Thanks', '2024-02-02 10:00:00', 'U2');
			CREATE TABLE Events (Id, Entry_Type, Event_Group_ID, Matter_ID, Link_ID, MatterProcess_Entry_StepID, Subject, Comment_Text, Login, StartDate, Reminder_Time, Reminder_Date,
				DueDate, Assigned_To, DateTimeComplete, UserCompleted, Deleted, created, author, modified, editor);
			INSERT INTO Events VALUES
				('T1', 'Task', '', 'M1', '', NULL, 'File suit', 'Before SOL', 'U1', '2024-03-01', NULL, NULL, '2024-03-10', 'U1;U2', '2024-03-09 12:00:00', 'U1', 0, '2024-03-01 08:00:00', 'U1', NULL, 'U1'),
				('T2', 'Task', '', 'M2', '', NULL, 'Close file', '', 'U2', '2024-04-01', NULL, NULL, NULL, 'U2', NULL, NULL, 0, '2024-04-01 08:00:00', 'U2', NULL, 'U2');
			CREATE TABLE ContactExtraInfo (ExtraInfoID, ContactID, ContactType, Labels, ExtraInfoValue, AreaCode, isPrimary, ExchangeProfileID);
			INSERT INTO ContactExtraInfo VALUES ('X1', 'K7', 'Email', 'Home', 'cy@dow.test', '', 'Y', 1), ('X2', 'K9', 'Phone', 'Fax', '555-0109', '12', 'N', 1),
				('X3', 'K7', 'Web', 'Work', 'dow.test', '', 'N', 1), ('X4', 'K7', 'Email', 'Home', 'old@dow.test', '', 'N', 2);
			CREATE TABLE LedgerRelatedMatter (ident, matter_id, invoice_id, user_id);
			INSERT INTO LedgerRelatedMatter VALUES ('L1', 'M1', 'I1', 'U1'), ('L2', 'M2', '', 'U2');
			CREATE TABLE CaseTypes (CaseType, CaseCategoryCode, ExchangeProfileID);
			INSERT INTO CaseTypes VALUES ('T1', 'PI', 1), ('T2', 'WC', 1), ('T9', 'PI', 2);
			-- The columns of the contact query (its attorney branch names the union's columns).
			CREATE TABLE ContactRows (AttorneyContactFlag, Id, Code, DOB, DOD, SSN, CompanyName, Bill_Attorney, Last_name, First_name, Middle_name, Contact_name, Title, Litigation_title,
				Add1, Add2, Add3, Add4, City, Country, Zip, State, Phone, Fax_no, Cell, Poll_in, Prefix, Extension_No, Home_address, Home_address_2, Home_address_3, Home_address_4,
				Home_state, Home_country, Home_city, WorkAdd1, WorkAdd2, WorkAdd3, WorkAdd4, WorkCity, WorkState, WorkCountry, WorkZip, Alt_loc_name, Alt_loc_address,
				Alt_loc_address_2, Alt_loc_address_3, Alt_loc_address_4, Alt_loc_city, Alt_loc_state, Alt_loc_zip, Alt_loc_country, Notes, Created_At, Created_By, Updated_At, Updated_By);
			INSERT INTO ContactRows (AttorneyContactFlag, Id, Code, DOB, SSN, CompanyName, Last_name, First_name, Middle_name, Add1, City, State, WorkAdd1, WorkCity, WorkState, Notes, Created_At, Created_By, Updated_By) VALUES
				('Client', 'K7', 'K7', '1980-05-01', '123-45-6789', 'Dow Corp', 'Dow', 'Cy', '', '1 Main St', 'Austin', 'TX', '9 Work Rd', 'Dallas', 'TX', 'Likes mail', '2024-01-05 00:00:00', 'U1', 'U1'),
				('Opposing', 'K9', 'K9', NULL, NULL, 'Acme Ltd', '', '', '', '5 Mill Ln', 'Waco', 'TX', NULL, NULL, NULL, '', '2024-01-05 00:00:00', 'U1', 'U1');
			-- The columns of the calendar query.
			CREATE TABLE CalendarRows (P_Id, M_CreatedAt, M_CreatedBy, C_ChangedAt, C_ChangedBy, C_Matter, C_TypeString, C_StartDate, C_StartTime, C_EndDate, C_EndTime, C_Subject,
				C_Location, C_Room, C_Private, C_TimeZone, Ex_Part_Users);
			INSERT INTO CalendarRows VALUES
				('C1', '2024-01-05 00:00:00', 'U1', NULL, 'U1', 'M1', 'Court', '2024-05-01', '09:00:00', '2024-05-01', '10:00:00', 'Hearing', 'Court 4', '', 0, '', 'U1;U2'),
				('C2', '2024-01-05 00:00:00', 'U2', NULL, 'U2', 'M2', 'Call', '2024-05-02', '09:00:00', '2024-05-02', '09:30:00', 'Call', '', '', 1, '', 'U2');
			""";
		// One call runs the whole script; the provider executes its statements one after another,
		// so a failing statement stops the rest.
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		// Pooled connections can keep the SQLite file open after the using blocks end; clearing
		// every pool releases it so the recursive delete below can remove the file.
		SqliteConnection.ClearAllPools();
		Directory.Delete(Root, true);
	}

	/// <summary>
	/// The creation time of every handed-in row. Message records have no date of their own, so
	/// their communications are dated from it: MS1 and MS2 both show 2024-01-05.
	/// </summary>
	private static readonly DateTimeOffset At = new(2024, 1, 5, 0, 0, 0, TimeSpan.Zero);

	/// <summary>
	/// Turns fixed objects into the async sequence each source delegate returns, the same shape the
	/// database readers produce.
	/// </summary>
	private static IAsyncEnumerable<T> Rows<T>(params T[] Items) => Items.ToAsyncEnumerable();

	/// <summary>
	/// IsClient sets Type, IsClient and IsOpposingParty together, so a participant is always one or
	/// the other. In the run, P3 makes K7 the client of M1, P2 makes K9 its opposing party, and P4
	/// makes K9 the client of M2.
	/// </summary>
	private static Legacy.MatterParticipatingContact Participant(string Id, string MatterId, string ContactId, bool IsClient) => new()
	{
		Id = Id, MatterId = MatterId, ContactId = ContactId, Type = IsClient ? "Client" : "Opposing", IsClient = IsClient, IsOpposingParty = !IsClient, AdditionalInformation = "",
		CustomFieldValues = ImmutableDictionary<string, object?>.Empty, Created_At = At, Created_By = "U1", Updated_At = null, Updated_By = "U1",
	};

	/// <summary>
	/// An inactive user is also flagged Deleted, which is why U2's packet reports the Deleted
	/// status. Initials take the first letter of each name (Ann Lee gives AL), and the user
	/// assertion shows them as the reference code.
	/// </summary>
	private static Legacy.User User(string Id, string First, string Last, bool IsActive) => new()
	{
		Id = Id, IsActive = IsActive, Deleted = !IsActive, Login = Id, FullName = $"{First} {Last}", FirstName = First, MiddleName = "", LastName = Last, Initials = $"{First[0]}{Last[0]}",
		Prefix = "", Suffix = "", Title = "Attorney", Rate = 200m, PhoneNumbers = ["555-0100"], Email = $"{Id}@example.com", Website = "", Notes = "",
	};

	/// <summary>
	/// IsMatter says whether ParentId names a matter or a contact: N1 lands under M1 and N2 under
	/// contact K7 in the note assertion.
	/// </summary>
	private static Legacy.Note Note(string Id, string ParentId, bool IsMatter, string Description) => new()
	{
		Id = Id, ParentId = ParentId, IsMatter = IsMatter, Description = Description, Created_At = At, Created_By = "U1", Updated_At = null, Updated_By = "U1",
	};

	/// <summary>
	/// The matters, text messages, tasks, ledger-matter links and case types come from the module's
	/// own readers, the contacts and calendar entries from its parsers; every other kind from the test.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		/// <summary>
		/// Finds the row type's non-public static Parser method by reflection, binds it as a parser
		/// factory and runs it over SELECT * of the named table, so the parser reads exactly the
		/// columns that table declares. Because of the null-forgiving operator, a type without such
		/// a method fails here with a null reference.
		/// </summary>
		private static IAsyncEnumerable<T> Table<T>(string Connection, DatabaseConnectionType Type, string Name, CancellationToken Token)
			=> LegacyParser.ListAsync(Connection, Type, typeof(T).GetMethod("Parser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<T, DataReaderParserContext>>(), $"SELECT * FROM {Name}", Token);

		/// <summary>
		/// Each entry is a delegate that takes the connection, its type and a cancellation token
		/// and returns one kind of row. The module's ListAsync readers and the two Table calls use
		/// the connection the run passes in, so they query the SQLite file. The lambdas that ignore
		/// all three arguments return fixed rows.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ Legacy.Matter.ListAsync },
			{ Legacy.SmsCommunication.ListAsync },
			{ Legacy.TaskEntry.ListAsync },
			{ Legacy.Ledger_Related_Matter.ListAsync },
			{ Legacy.ContactExtraAddress.ListAsync },
			{ Legacy.CaseType.ListAsync },
			{ (Connection, Type, Token) => Table<Legacy.Contact>(Connection, Type, "ContactRows", Token) },
			{ (Connection, Type, Token) => Table<Legacy.CalendarEntry>(Connection, Type, "CalendarRows", Token) },
			{ (_, _, _) => Rows(Participant("P2", "M1", "K9", false), Participant("P3", "M1", "K7", true), Participant("P4", "M2", "K9", true)) },
			{ (_, _, _) => Rows(User("U1", "Ann", "Lee", true), User("U2", "Bob", "Ray", false)) },
			{ (_, _, _) => Rows(
				new Legacy.Office { Id = "O1", Name = "Main", URL = "https://main.example", Created_At = new(2020, 1, 1), Updated_At = null },
				new Legacy.Office { Id = "O2", Name = "Branch", URL = "", Created_At = null, Updated_At = null }) },
			{ (_, _, _) => Rows(new Legacy.PracticeArea { Id = "PI", ReferenceCode = "PI", Name = "Personal Injury" }, new Legacy.PracticeArea { Id = "WC", ReferenceCode = "WC", Name = "Workers Comp" }) },
			// A note with a blank description (a harmless mistake) is still a note.
			{ (_, _, _) => Rows(Note("N1", "M1", true, "Called client"), Note("N2", "K7", false, "Prefers email"), Note("N3", "M2", true, "")) },
			{ (_, _, _) => Rows(
				new Legacy.CustomFieldDefinition { Id = "F1", ParentType = Legacy.CustomFieldDefinitionParentType.Contact, ParentCategory = "Client", Subject = "Nickname", Description = "", Field = "Text1", IsRequired = false },
				new Legacy.CustomFieldDefinition { Id = "F2", ParentType = Legacy.CustomFieldDefinitionParentType.Matter, ParentCategory = "PI", Subject = "Accident", Description = "How", Field = "Text1", IsRequired = true }) },
			// The second history entry lists a file that is not there (a harmless mistake): an error record.
			{ (_, _, _) => Rows(
				new Legacy.History { Id = "H1", MatterId = "M1", Type = "Letter", Date = new(2024, 6, 1, 10, 0, 0), Duration = TimeSpan.FromMinutes(30), Subject = "Sent letter", Description = "Demand",
					IsDeleted = false, Files = ["letter.pdf"], Created_At = At, Created_By = "U1", Updated_At = At, Updated_By = "U2" },
				new Legacy.History { Id = "H2", MatterId = "M2", Type = "Call", Date = new(2024, 6, 2, 10, 0, 0), Duration = TimeSpan.Zero, Subject = "Called", Description = "",
					IsDeleted = true, Files = ["missing.pdf"], Created_At = At, Created_By = "U2", Updated_At = null, Updated_By = "" }) },
			{ (_, _, _) => Rows(new Legacy.History_Attachment { Id = "HA1", ParentId = "H1", FileName = "h1.txt", IsArchived = false, IsEmail = false }, new Legacy.History_Attachment { Id = "HA2", ParentId = "H2", FileName = "h2.txt", IsArchived = false, IsEmail = false }) },
			{ (_, _, _) => Rows(new Legacy.History_Related_Matter { Id = "H1", HistoryId = "H1", MatterId = "M1" }, new Legacy.History_Related_Matter { Id = "H2", HistoryId = "H2", MatterId = "M2" }) },
			{ (_, _, _) => Rows(
				new Legacy.Evidence { Id = "E1", MatterId = "M1", Type = "Photo", Subject = "Scene", Description = "Photos", Date_From = new(2024, 1, 2), Date_Till = null, Date_Requested = null,
					Date_Received = new(2024, 1, 9), Date_Submitted = null, Files = ["ev1.pdf"], Created_At = At, Created_By = "U1", Updated_At = null, Updated_By = "U2" },
				new Legacy.Evidence { Id = "E2", MatterId = "M2", Type = "Report", Subject = "Police", Description = "", Date_From = null, Date_Till = null, Date_Requested = new(2023, 1, 2),
					Date_Received = null, Date_Submitted = null, Files = [], Created_At = At, Created_By = "U2", Updated_At = null, Updated_By = "" }) },
			{ (_, _, _) => Rows(new Legacy.Evidence_Attachment { Id = "EA1", ParentId = "E1", FileName = "ea1.txt", IsArchived = false, IsEmail = false }, new Legacy.Evidence_Attachment { Id = "EA2", ParentId = "E2", FileName = "ea2.txt", IsArchived = false, IsEmail = false }) },
			{ (_, _, _) => Rows(new Legacy.Evidence_Related_Matter { Id = "E1", EvidenceId = "E1", MatterId = "M1" }, new Legacy.Evidence_Related_Matter { Id = "E2", EvidenceId = "E2", MatterId = "M2" }) },
			{ (_, _, _) => Rows(
				new Legacy.Medical { Id = "MD1", MatterId = "M1", Type = "Bill", Date_From = new(2024, 1, 3), Date_Till = new(2024, 1, 4), Subject = "ER visit", Description = "X-ray",
					Files = ["med1.pdf"], Created_At = At, Created_By = "U1", Updated_At = null, Updated_By = "U2" },
				new Legacy.Medical { Id = "MD2", MatterId = "M2", Type = "Record", Date_From = null, Date_Till = null, Subject = "Clinic", Description = "",
					Files = [], Created_At = At, Created_By = "U2", Updated_At = null, Updated_By = "" }) },
			{ (_, _, _) => Rows(new Legacy.Medical_Attachment { Id = "MA1", ParentId = "MD1", FileName = "ma1.txt", IsArchived = false, IsEmail = false }, new Legacy.Medical_Attachment { Id = "MA2", ParentId = "MD2", FileName = "ma2.txt", IsArchived = false, IsEmail = false }) },
			{ (_, _, _) => Rows(new Legacy.Medical_Related_Matter { Id = "MD1", MedicalId = "MD1", MatterId = "M1" }, new Legacy.Medical_Related_Matter { Id = "MD2", MedicalId = "MD2", MatterId = "M2" }) },
			{ (_, _, _) => Rows(
				new Legacy.Employment { Id = "EM1", MatterId = "M1", Occupation = "Driver", Title = "Lead", IsCurrent = true, Salary = "40000", Workload = "", Duration = "", Duties = "", Description = "",
					Date_From = new(2020, 1, 1), Date_Till = null, Date_Requested = null, Date_Received = null, Date_Submitted = null, Files = ["emp1.pdf"], Created_At = At, Created_By = "U1", Updated_At = null, Updated_By = "U2" },
				new Legacy.Employment { Id = "EM2", MatterId = "M2", Occupation = "Clerk", Title = "", IsCurrent = false, Salary = "", Workload = "", Duration = "", Duties = "", Description = "",
					Date_From = null, Date_Till = null, Date_Requested = null, Date_Received = null, Date_Submitted = null, Files = [], Created_At = At, Created_By = "U2", Updated_At = null, Updated_By = "" }) },
			{ (_, _, _) => Rows(new Legacy.Employment_Attachment { Id = "EMA1", ParentId = "EM1", FileName = "ema1.txt", IsArchived = false, IsEmail = false }, new Legacy.Employment_Attachment { Id = "EMA2", ParentId = "EM2", FileName = "ema2.txt", IsArchived = false, IsEmail = false }) },
			{ (_, _, _) => Rows(new Legacy.Employment_Related_Matter { Id = "EM1", EmploymentId = "EM1", MatterId = "M1" }, new Legacy.Employment_Related_Matter { Id = "EM2", EmploymentId = "EM2", MatterId = "M2" }) },
			{ (_, _, _) => Rows(
				new Legacy.Ledger { Id = "L1", MatterId = "M1", InvoiceId = "I1", UserId = "U1", Type = Legacy.LedgerType.TimeEntry, Category = "Research", Subject = "Research", Description = "Case law",
					Date = new(2024, 7, 1, 9, 0, 0), Duration = TimeSpan.FromHours(1.5), Rate = 200, Total = 300, Files = ["led1.pdf"], Created_At = At, Created_By = "U1", Updated_At = null, Updated_By = "U2" },
				new Legacy.Ledger { Id = "L2", MatterId = "M2", InvoiceId = "", UserId = "U2", Type = Legacy.LedgerType.CostEntry, Category = "Copies", Subject = "Copies", Description = "100 pages",
					Date = new(2024, 7, 2), Duration = TimeSpan.Zero, Rate = 100, Total = 10, Files = [], Created_At = At, Created_By = "U2", Updated_At = null, Updated_By = "" },
				new Legacy.Ledger { Id = "L3", MatterId = "M1", InvoiceId = "", UserId = "U1", Type = Legacy.LedgerType.FeeEntry, Category = "Flat", Subject = "Filing", Description = "Flat fee",
					Date = new(2024, 7, 3), Duration = TimeSpan.Zero, Rate = 0, Total = 75, Files = [], Created_At = At, Created_By = "U1", Updated_At = null, Updated_By = "" }) },
			{ (_, _, _) => Rows(new Legacy.Ledger_Attachment { Id = "LA1", ParentId = "L1", FileName = "la1.txt", IsArchived = false, IsEmail = false }, new Legacy.Ledger_Attachment { Id = "LA2", ParentId = "L2", FileName = "la2.txt", IsArchived = false, IsEmail = false }) },
			{ (_, _, _) => Rows(
				new Legacy.MessageCommunication { Id = "MS1", MatterId = "M1", ToUserIds = ["U2"], Folder = "", DocumentId = "", LinkId = "", Description = "Please call", Created_At = At, Created_By = "U1" },
				new Legacy.MessageCommunication { Id = "MS2", MatterId = "M2", ToUserIds = ["U1"], Folder = "", DocumentId = "", LinkId = "", Description = "Done", Created_At = At, Created_By = "U2" }) },
			{ (_, _, _) => Rows(
				new Legacy.Damage { Id = "D1", MatterId = "M1", Type = "Medical", Subject = "ER", Description = "Bill", Date_From = new(2024, 1, 3), Date_Till = null, Amount_Total = 1200m, Created_At = At, Created_By = "U1", Updated_At = null, Updated_By = "U1" },
				new Legacy.Damage { Id = "D2", MatterId = "M2", Type = "Wages", Subject = "Lost", Description = "", Date_From = null, Date_Till = null, Amount_Total = 500m, Created_At = At, Created_By = "U2", Updated_At = null, Updated_By = "U2" }) },
			{ (_, _, _) => Rows(
				new Legacy.ItemType { Type = Legacy.ItemTypeType.MatterStage, Subject = "", Description = "S1" }, new Legacy.ItemType { Type = Legacy.ItemTypeType.MatterStage, Subject = "", Description = "S2" },
				new Legacy.ItemType { Type = Legacy.ItemTypeType.TimeActivityTemplate, Subject = "", Description = "Research" }, new Legacy.ItemType { Type = Legacy.ItemTypeType.ExpenseActivityTemplate, Subject = "", Description = "Copies" },
				new Legacy.ItemType { Type = Legacy.ItemTypeType.FeeActivityTemplate, Subject = "", Description = "Flat" }, new Legacy.ItemType { Type = Legacy.ItemTypeType.Subject, Subject = "", Description = "Ignored" }) },
			{ (_, _, _) => Rows(
				new Legacy.ProcessEntry { Id = "PE1", PracticeAreaId = "PI", Subject = "Intake", IsActive = true, Created_At = At, Created_By = "U1", Updated_At = null, Updated_By = "U1" },
				new Legacy.ProcessEntry { Id = "PE2", PracticeAreaId = "PI", Subject = "Closing", IsActive = false, Created_At = At, Created_By = "U1", Updated_At = null, Updated_By = "U1" }) },
			{ (_, _, _) => Rows(
				new Legacy.ProcessEntryStep { Id = "PS1", ProcessEntryId = "PE1", Level = "1", Type = "", Subject = "Sign up", Level_Next = "2", NextProcesEntryStepId = "PS2", Outcome = "", IsStatute = false, Created_At = At, Created_By = "U1", Updated_At = null, Updated_By = "U1" },
				new Legacy.ProcessEntryStep { Id = "PS2", ProcessEntryId = "PE1", Level = "2", Type = "", Subject = "Records", Level_Next = "", NextProcesEntryStepId = "", Outcome = "", IsStatute = false, Created_At = At, Created_By = "U1", Updated_At = null, Updated_By = "U1" }) },
			{ (_, _, _) => Rows(
				new Legacy.MatterProcessEntry { Id = "MPE1", MatterId = "M1", ProcessEntryId = "PE1", Subject = "Intake", Description = "", Created_At = At, Created_By = "U1", Updated_At = null, Updated_By = "U1" },
				new Legacy.MatterProcessEntry { Id = "MPE2", MatterId = "M2", ProcessEntryId = "PE2", Subject = "Closing", Description = "", Created_At = At, Created_By = "U1", Updated_At = null, Updated_By = "U1" }) },
			{ (_, _, _) => Rows(
				new Legacy.MatterProcessEntryStep { Id = "MPS1", MatterId = "M1", MatterProcessEntryId = "MPE1", ProcessEntryStepId = "PS1", Subject = "Sign up", Description = "", Due_At = new(2024, 2, 1),
					IsComplete = true, IsCurrent = false, Level = "1", Outcome = "", Created_At = At, Created_By = "U1", Updated_At = null, Updated_By = "U1" },
				new Legacy.MatterProcessEntryStep { Id = "MPS2", MatterId = "M1", MatterProcessEntryId = "MPE1", ProcessEntryStepId = "PS2", Subject = "Records", Description = "", Due_At = new(2024, 3, 1),
					IsComplete = false, IsCurrent = true, Level = "2", Outcome = "", Created_At = At, Created_By = "U1", Updated_At = null, Updated_By = "U1" }) },
			{ (_, _, _) => Rows(new Legacy.UserCategory { Id = "UC1", ReferenceCode = "Attorneys" }, new Legacy.UserCategory { Id = "UC2", ReferenceCode = "Staff" }) },
			{ (_, _, _) => Rows(
				new Legacy.UserCategoryParticipatingUser { Id = ("UC1", "U1"), ReferenceCode = "Member", CategoryId = "UC1", UserId = "U1" },
				new Legacy.UserCategoryParticipatingUser { Id = ("UC2", "U2"), ReferenceCode = "Member", CategoryId = "UC2", UserId = "U2" }) },
		};
	}

	/// <summary>
	/// Every kind is checked after one run, since many packets refer to others made in the same
	/// run, such as participants to matters, contacts and users.
	/// </summary>
	[Fact]
	public async Task Extract_EveryKind()
	{
		// The options go through EveryInclude before the run. Target_Database points at the SQLite
		// file built in the constructor. The enabled content root makes listed files resolve under
		// Root: H2's missing.pdf is looked up as Root/History/M2/missing.pdf, as the error
		// assertion shows.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Include_DocumentContent_RootPath = new() { Enabled = true, Value = Root },
		});
		// Db gets the same connection so its readers open the SQLite file; the instance is kept to
		// list case types after the run.
		var Db = new Database { Connection = Options.Target_Database };
		// Packets go into Store; the RunLog is new and the test never inspects it.
		await EngineRun.RunAsync(Options, Store, new RunLog(), Db);

		using var Context = Store.Connect();
		// Reads all packets of one kind, renders each with Of and sorts them ordinally, so each
		// assertion compares a fixed list of strings whatever the storage order. This local
		// function hides the class's static Rows helper for the rest of the test.
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];
		// The type names of contact, matter and user packets, as they appear in participant and
		// parent references and as the prefix of the fixed custom field definition ids.
		string C = MigrationDbContextTables.ContactPacket, M = MigrationDbContextTables.MatterPacket, U = MigrationDbContextTables.UserPacket;

		// Matters (the inactive one disabled and closed) with their clients, the opposing party and
		// the staff roles that have a user; the placeholder matter and contact of the templates.
		Assert.Equal(["M1 C-1 Lee v Smith True K7 PI S1 ", "M2 C-2 Old case False K9 PI S1 2023-02-01", "Templates Templates Templates True Templates   "],
			await Rows<MatterPacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Subject} {x.Final.Status == PacketStatus.Enabled} {x.Final.ClientContact.Id} {x.Final.PracticeArea.Id} {x.Final.MatterStage.Id} {x.Final.Date_Closed:yyyy-MM-dd}"));
		// Roles come from each matter row plus the participant list. M1 has attorney U1 and a
		// blank co-attorney and case manager, so it gets one user role. M2 has attorney U2 and
		// case manager U1. The matter assertion above gives M2 the closing date 2023-02-01 from
		// its disposition_date, and its inactive, archived row gives a non-enabled status.
		Assert.Equal([$"M1 {C} K7 Client", $"M1 {C} K9 Opposing", $"M1 {U} U1 ResponsibleAttorney", $"M2 {C} K9 Client", $"M2 {U} U1 CaseManager", $"M2 {U} U2 ResponsibleAttorney"],
			await Rows<MatterParticipatingEntityPacket>(x => $"{x.Final.Matter.Id} {x.Final.Participant.Type} {x.Final.Participant.Id} {x.Final.Participant.Role}"));

		// A contact without names is an organization under its company name; a blank address gives
		// none; the extra addresses by their type.
		Assert.Equal(["K7 Person Cy Dow", "K9 Corporation Acme Ltd", "Templates Person Templates"],
			await Rows<ContactPacket>(x => $"{x.Id} {x.Final.Kind} {(x.Final.FirstName.IsBlank() ? x.Final.FullName : $"{x.Final.FirstName} {x.Final.LastName}")}"));
		// Postal ids are the contact id and an index: 0 comes from Add1 and City, 1 from WorkAdd1
		// and WorkCity. K9's work columns are NULL, so it has only index 0.
		Assert.Equal(["K7,0 K7 1 Main St Austin", "K7,1 K7 9 Work Rd Dallas", "K9,0 K9 5 Mill Ln Waco"], await Rows<PostalAddressPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Street1} {x.Final.City}"));
		// X4 is also an e-mail of K7 but belongs to exchange profile 2, so only X1 comes through.
		Assert.Equal(["X1 K7 cy@dow.test"], await Rows<EmailAddressPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Value}"));
		// X2's AreaCode value 12 comes out as the Extension after the number, and its Fax label
		// does not stop it being a phone.
		Assert.Equal(["X2 K9 555-0109 12"], await Rows<PhoneAddressPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.PhoneNumber} {x.Final.Extension}"));
		Assert.Equal(["X3 K7 dow.test"], await Rows<WebAddressPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Value}"));
		// Notes: the contact's and matter's own text fields, and the notes handed in; the note with a
		// blank description (the harmless mistake) gives none.
		Assert.Equal([$"K7,{C},Suffix {C} K7 Likes mail", $"M1,{M},additional {M} M1 Referred by Bob", $"N1 {M} M1 Called client", $"N2 {C} K7 Prefers email"],
			await Rows<NotePacket>(x => $"{x.Id} {x.Final.Parent.Type} {x.Final.Parent.Id} {x.Final.Description.Text}"));

		// The definitions handed in and the fixed ones; the values of the fixed fields and of the
		// fields that have a definition for the contact's type or the matter's practice area.
		Assert.Equal([$"F1 {C} Nickname", $"F2 {M} Accident", $"{C},Birth_Date {C} Birth_Date", $"{C},Death_Date {C} Death_Date", $"{C},Employer_Name {C} Employer_Name",
			$"{C},SocialSecurityNumber {C} SocialSecurityNumber", $"{M},CustomFieldSolDateName {M} CustomFieldSolDateName", $"{M},Incident_Date {M} Incident_Date",
			$"{M},Intake_Date {M} Intake_Date", $"{M},Location {M} Location", $"{M},Statute_Date {M} Statute_Date"],
			await Rows<CustomFieldDefinitionPacket>(x => $"{x.Id} {x.Final.Parent.Type} {x.Final.Subject}"));
		// The location is text ("Main St"), so its definition is a text line.
		Assert.Contains($"{M},Location {CustomFieldDefinitionPacketKind.TextLine}", await Rows<CustomFieldDefinitionPacket>(x => $"{x.Id} {x.Final.Kind}"));
		// Values appear only where the source row has data. K9 has no DOB or SSN, so only its
		// company name gives Employer_Name, and M2's empty dates and NULL Text1 give nothing. M1's
		// Text1 "Rear-ended" lands under F2, the matter definition for practice area PI. F1 also
		// maps Text1, but the contact rows have no Text1 column, so K7 gets no F1 value.
		// Incident_Date and Statute_Date follow injury_date and sol_date.
		Assert.Equal([$"K7 {C},Birth_Date 1980-05-01", $"K7 {C},Employer_Name Dow Corp", $"K7 {C},SocialSecurityNumber 123-45-6789", $"K9 {C},Employer_Name Acme Ltd",
			"M1 F2 Rear-ended", $"M1 {M},Incident_Date 2023-12-01", $"M1 {M},Intake_Date 2024-01-05", $"M1 {M},Location Main St", $"M1 {M},Statute_Date 2025-12-01"],
			await Rows<CustomFieldValuePacket>(x => $"{x.Final.Parent.Id} {x.Final.CustomFieldDefinition.Id} {x.Final.Value}"));

		// Users, their categories and members, offices, practice areas, and the item types by kind
		// (a subject item gives nothing).
		Assert.Equal(["U1 AL Ann Lee False U1@example.com", "U2 BR Bob Ray True U2@example.com"],
			await Rows<UserPacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.FullName} {x.Final.Status == PacketStatus.Deleted} {x.Final.Email}"));
		// Category and office ids gain a kind prefix ("UserCategory,UC1", "Office,O1"), while
		// users and practice areas keep the bare source id; an office's reference code is the bare
		// id.
		Assert.Equal(["UserCategory,UC1 Attorneys", "UserCategory,UC2 Staff"], await Rows<UserCategoryPacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal(["UserCategory,UC1 U1", "UserCategory,UC2 U2"], await Rows<UserCategoryParticipatingEntityPacket>(x => $"{x.Final.UserCategory.Id} {x.Final.Participant.Id}"));
		Assert.Equal(["Office,O1 O1 Main", "Office,O2 O2 Branch"], await Rows<OfficePacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Subject}"));
		Assert.Equal(["PI Personal Injury", "WC Workers Comp"], await Rows<PracticeAreaPacket>(x => $"{x.Id} {x.Final.Subject}"));
		// Stages are the MatterStage item types taken by description, so S2 yields a packet
		// although no matter uses it.
		Assert.Equal(["S1", "S2"], await Rows<MatterStagePacket>(x => x.Id));
		// Each activity template kind takes only its own item type; the Subject item "Ignored"
		// appears in none of them.
		Assert.Equal(["Research"], await Rows<TimeActivityTemplatePacket>(x => x.Id));
		Assert.Equal(["Copies"], await Rows<ExpenseActivityTemplatePacket>(x => x.Id));
		Assert.Equal(["Flat"], await Rows<FeeActivityTemplatePacket>(x => x.Id));

		// Calendar entries with their users and matters (the query selects no contacts).
		Assert.Equal(["C1 Hearing 2024-05-01 09:00 False", "C2 Call 2024-05-02 09:00 True"], await Rows<CalendarEntryPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Date.From:yyyy-MM-dd HH:mm} {x.Final.IsPrivate}"));
		// C_Private 1 gives C2 IsPrivate True above. Ex_Part_Users is split at ";", so C1's
		// "U1;U2" gives two user participants.
		Assert.Equal([$"C1 {U} U1", $"C1 {U} U2", $"C2 {U} U2"], await Rows<CalendarEntryParticipatingEntityPacket>(x => $"{x.Final.CalendarEntry.Id} {x.Final.Participant.Type} {x.Final.Participant.Id}"));
		// Each calendar entry's related matter is the C_Matter of its row.
		Assert.Equal(["C1 M1", "C2 M2"], await Rows<CalendarEntryRelatedEntityPacket>(x => $"{x.Final.CalendarEntry.Id} {x.Final.RelatedTo.Id}"));

		// Employment, evidence, history, ledger, medical, message and text records are
		// communications under their matters (an employment without dates starts at the zero date),
		// with their creators and editors (a blank editor gives none) and the text's phone number,
		// the sender and recipient swapped for an incoming text.
		Assert.Equal(["Employment,EM1 False 2020-01-01", "Employment,EM2 False 0001-01-01", "Evidence,E1 False 2024-01-02", "Evidence,E2 False 2023-01-02", "History,H1 False 2024-06-01",
			"History,H2 True 2024-06-02", "Ledger,L1,M1,I1,U1 False 2024-07-01", "Ledger,L2,M2, .,U2 False 2024-07-02", "Ledger,L3,M1, .,U1 False 2024-07-03", "Medical,MD1 False 2024-01-03",
			"Medical,MD2 False ", "Message,MS1 False 2024-01-05", "Message,MS2 False 2024-01-05", "SMS,S1 False 2024-02-01", "SMS,S2 False 2024-02-02"],
			await Rows<CommunicationPacket>(x => $"{x.Id} {x.Final.Status == PacketStatus.Deleted} {x.Final.Date.From:yyyy-MM-dd}"));
		// Every communication hangs under the MatterId of its record. Ledger ids join the ledger,
		// matter, invoice and user ids. L2 and L3 have a blank invoice, which shows as " ." in the
		// id, as in "Ledger,L2,M2, .,U2".
		Assert.Equal(["Employment,EM1 M1", "Employment,EM2 M2", "Evidence,E1 M1", "Evidence,E2 M2", "History,H1 M1", "History,H2 M2", "Ledger,L1,M1,I1,U1 M1", "Ledger,L2,M2, .,U2 M2",
			"Ledger,L3,M1, .,U1 M1", "Medical,MD1 M1", "Medical,MD2 M2", "Message,MS1 M1", "Message,MS2 M2", "SMS,S1 M1", "SMS,S2 M2"],
			await Rows<CommunicationRelatedEntityPacket>(x => $"{x.Final.Communication.Id} {x.Final.RelatedTo.Id}"));
		// Sender is the record's Created_By. A different, non-blank Updated_By is added as Cc for
		// employment, history and ledger records but as To for evidence and medical ones (E1,
		// MD1), and a message's ToUserIds give Cc. For texts, outbound S1 has its author as Sender
		// and inbound S2 has its author as To.
		Assert.Equal(["Employment,EM1 Cc U2", "Employment,EM1 Sender U1", "Employment,EM2 Sender U2", "Evidence,E1 Sender U1", "Evidence,E1 To U2", "Evidence,E2 Sender U2",
			"History,H1 Cc U2", "History,H1 Sender U1", "History,H2 Sender U2", "Ledger,L1,M1,I1,U1 Cc U2", "Ledger,L1,M1,I1,U1 Sender U1", "Ledger,L2,M2, .,U2 Sender U2",
			"Ledger,L3,M1, .,U1 Sender U1", "Medical,MD1 Sender U1", "Medical,MD1 To U2", "Medical,MD2 Sender U2", "Message,MS1 Cc U2", "Message,MS1 Sender U1", "Message,MS2 Cc U1",
			"Message,MS2 Sender U2", "SMS,S1 Sender U1", "SMS,S2 To U2"],
			await Rows<CommunicationParticipatingEntityPacket>(x => $"{x.Final.Communication.Id} {x.Final.Role} {x.Final.Participant.Id}"));
		// The phone number takes the opposite role to the author: To for outbound S1, Sender for
		// inbound S2.
		Assert.Equal(["SMS,S1 To 555-0101", "SMS,S2 Sender 555-0102"], await Rows<CommunicationParticipatingPhoneNumberPacket>(x => $"{x.Final.Communication.Id} {x.Final.Role} {x.Final.Participant.PhoneNumber}"));

		// The ledger's time, cost and fee entries.
		Assert.Equal(["Ledger,L1,M1,I1,U1 M1 U1 I1 01:30:00 300"], await Rows<TimeActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.User.Id} {x.Final.ArInvoice.Id} {x.Final.Duration} {x.Final.Total.Override:0.##}"));
		// The ledger type picks the packet kind: TimeEntry, CostEntry and FeeEntry go to time,
		// expense and fee activities. L2 has rate 100 but total 10, so the override carries the
		// record's stored Total rather than a product with the rate. L1's 1.5 hours render as
		// 01:30:00.
		Assert.Equal(["Ledger,L2,M2, .,U2 M2 10"], await Rows<ExpenseActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Total.Override:0.##}"));
		Assert.Equal(["Ledger,L3,M1, .,U1 M1 75"], await Rows<FeeActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Total.Override:0.##}"));
		// A damage's Kind is the record's Type and its override total is Amount_Total.
		Assert.Equal(["D1 M1 Medical 1200", "D2 M2 Wages 500"], await Rows<DamagePacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Kind} {x.Final.Total.Override:0.##}"));

		// The files that the records list and their attachments, under the matter of each (through
		// the related-matter tables), linked to their communications, with their bytes; the
		// templates under their placeholder matter; the listed file that is missing (the other
		// harmless mistake) gives an error record.
		string[] Files =
		[
			"Employment,EM1,emp1.pdf:/Employment/emp1.pdf/ M1 Employment,EM1 emp1.pdf", "EmploymentAttachment,EMA1:/EmploymentAttachments/ema1.txt/ M1 Employment,EM1 ema1.txt",
			"EmploymentAttachment,EMA2:/EmploymentAttachments/ema2.txt/ M2 Employment,EM2 ema2.txt", "Evidence,E1,ev1.pdf:/Evidence/ev1.pdf/ M1 Evidence,E1 ev1.pdf",
			"EvidenceAttachment,EA1:/EvidenceAttachments/ea1.txt/ M1 Evidence,E1 ea1.txt", "EvidenceAttachment,EA2:/EvidenceAttachments/ea2.txt/ M2 Evidence,E2 ea2.txt",
			"History,H1,letter.pdf:/History/letter.pdf/ M1 History,H1 letter.pdf", "HistoryAttachment,HA1:/HistoryAttachments/h1.txt/ M1 History,H1 h1.txt",
			"HistoryAttachment,HA2:/HistoryAttachments/h2.txt/ M2 History,H2 h2.txt", "Ledger,L1,M1,I1,U1,led1.pdf:/Ledger/led1.pdf/ M1 Ledger,L1,M1,I1,U1 led1.pdf",
			"Medical,MD1,med1.pdf:/Medical/med1.pdf/ M1 Medical,MD1 med1.pdf", "SMS,S1,sms1.txt:/SMS/sms1.txt/ M1 SMS,S1 sms1.txt",
			"SourceSystemId,LA1:/LedgerAttachments/la1.txt/ M1 Ledger,L1,M1,I1,U1 la1.txt", "SourceSystemId,LA2:/LedgerAttachments/la2.txt/ M2 Ledger,L2,M2, .,U2 la2.txt",
			"Templates:/Letter.txt/ Templates  Letter.txt", "Templates:/Release.txt/ Templates  Release.txt",
		];
		// Maps each document file id to the communications it is linked to. Templates have no
		// link, so SingleOrDefault yields null and their rendered line has two spaces in a row.
		// SingleOrDefault would throw if a file were linked twice.
		var Links = (await Context.DbSet<CommunicationRelatedDocumentFilePacket>().ToListAsync()).ToLookup(x => x.Final.DocumentFile.Id, x => x.Final.Communication.Id);
		// Reads the text of the file each version points at. ToDictionary throws on a second
		// version of the same file, so each file is expected to have exactly one.
		var Contents = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).ToDictionary(x => x.Final.DocumentFile.Id, x => File.ReadAllText(x.Final.Content.FromPath));
		// The medical attachments' ids begin with a text that is not in this repository.
		Assert.Equal([.. Files, "MA1 M1 Medical,MD1 ma1.txt", "MA2 M2 Medical,MD2 ma2.txt"],
			(await Context.DbSet<DocumentFilePacket>().ToListAsync())
			.Select(x => $"{(x.Id.Contains(":/MedicalAttachments/") ? x.Id.Split(',', ':')[1] : x.Id)} {x.Final.Parent.Id} {Links[x.Id].SingleOrDefault()} {Contents[x.Id].Replace(" bytes", "")}")
			.OrderBy(x => x.StartsWith("MA") ? 1 : 0).ThenBy(x => x, StringComparer.Ordinal));
		// Only H2's missing.pdf yields an error. Its subject is the full path the extractor tried,
		// built from Root, History, the matter id and the file name.
		Assert.Equal([Path.Combine(Root, "History", "M2", "missing.pdf")], await Rows<ErrorPacket>(x => $"{x.Final.Subject}"));
		// Only the number of document categories is checked, not which ones they are.
		Assert.Equal(12, (await Rows<DocumentCategoryPacket>(x => x.Id)).Count);

		// Tasks: the events (grouped by id) with their assignees; the processes on each matter, open
		// while a step is open, and their steps, each under its process or process step category.
		Assert.Equal(["MatterProcessEntry,MPE1 Intake open", "MatterProcessEntry,MPE2 Closing done", "MatterProcessEntryStep,MPS1 Sign up done", "MatterProcessEntryStep,MPS2 Records open",
			"TaskEntry,T1,0 File suit done", "TaskEntry,T2,0 Close file open"],
			await Rows<TaskEntryPacket>(x => $"{x.Id} {x.Final.Subject} {(x.Final.Stage == TaskEntryPacketStage.Completed ? "done" : "open")}"));
		// T1 counts as done because it has a DateTimeComplete, and T2 is open without one. MPE2
		// has no steps, so none is open and it is done, while the open MPS2 keeps MPE1 open. Each
		// task sits under a matter, events by Matter_ID and process entries and steps by their
		// MatterId.
		Assert.Equal(["MatterProcessEntry,MPE1 M1", "MatterProcessEntry,MPE2 M2", "MatterProcessEntryStep,MPS1 M1", "MatterProcessEntryStep,MPS2 M1", "TaskEntry,T1,0 M1", "TaskEntry,T2,0 M2"],
			await Rows<TaskEntryRelatedEntityPacket>(x => $"{x.Final.TaskEntry.Id} {x.Final.RelatedTo.Id}"));
		// Assigned_To is split at ";", so T1's "U1;U2" gives two assignees.
		Assert.Equal(["TaskEntry,T1,0 U1", "TaskEntry,T1,0 U2", "TaskEntry,T2,0 U2"], await Rows<TaskEntryAssignedToEntityPacket>(x => $"{x.Final.TaskEntry.Id} {x.Final.AssignedTo.Id}"));
		// Process entries have no parent category, so the id between subject and flag is empty,
		// and each step sits under its process entry. PE2's IsActive false gives the Inactive
		// status.
		Assert.Equal(["ProcessEntry,PE1 Intake  False", "ProcessEntry,PE2 Closing  True", "ProcessEntryStep,PS1 Sign up ProcessEntry,PE1 False", "ProcessEntryStep,PS2 Records ProcessEntry,PE1 False"],
			await Rows<TaskEntryCategoryPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.ParentTaskEntryCategory.Id} {x.Final.Status == PacketStatus.Inactive}"));
		// Each category is linked to the matter process entry or step built from it, through
		// ProcessEntryId or ProcessEntryStepId.
		Assert.Equal(["ProcessEntry,PE1 MatterProcessEntry,MPE1", "ProcessEntry,PE2 MatterProcessEntry,MPE2", "ProcessEntryStep,PS1 MatterProcessEntryStep,MPS1", "ProcessEntryStep,PS2 MatterProcessEntryStep,MPS2"],
			await Rows<TaskEntryCategoryParticipatingEntityPacket>(x => $"{x.Final.TaskEntryCategory.Id} {x.Final.Participant.Id}"));

		// The case types of exchange profile 1, each under its category code.
		Assert.Equal(["T1 PI", "T2 WC"], [.. (await Db.ListAsync<Legacy.CaseType>().ToListAsync()).Select(x => $"{x.Id} {x.PracticeAreaId}")]);
	}
}
