using System.Data;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Engine;
using Legacy = UniversalMigrator.Extract.TrialWorks.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.TrialWorks;
using Agent = UniversalMigrator.Extract.TrialWorks.Agents.MatterNoteAgent_Note;

namespace UniversalMigrator.Tests.Extract.TrialWorks;

/// <summary>
/// The TrialWorks extractor with every include on, over a SQLite database holding the tables whose
/// queries are in the repository: the intake log (intakes and offices), case types, case stages,
/// statute and marketing fields, time and expense entries, case contacts, typed contacts and their
/// types, the docket, the user logins and eleven document tables, whose files lie in a temporary
/// folder. The readers whose query names SQL Server's dbo schema (contact and adverse party types,
/// contact addresses, mail addresses) or is not SQL (the user names) run their own parsers over
/// those tables through the query's own select list. Rows are handed in place of the readers whose
/// query text is not in this repository (notes, clients, contacts, cases, adverse parties, other
/// attorneys, style fields, document categories, mail and the other ten document tables) or is a
/// bare table name (the docket's assignees).
/// </summary>
public sealed class ExtractTrialWorksTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"trialworks-{Guid.NewGuid():N}.sqlite");
	private readonly string Documents = Directory.CreateTempSubdirectory("trialworks-docs-").FullName;

	/// <summary>
	/// The document tables whose queries are in the repository: table, id, parent and link columns,
	/// and the other columns their queries select.
	/// </summary>
	private static readonly (string Table, string Id, string Parent, string Link, string Others)[] DocumentTables = [
		("DocCorres", "dcn_recnum", "dcn_matternum_", "dcn_filepath", "dcn_desc, dcn_other, dcn_credate, dcn_creby, dcn_revdate, dcn_revby"),
		("DocDmg", "dmg_recnum", "dmg_matternum_", "dmg_filepath", "dmg_desc, dmg_credate, dmg_revby, dmg_revdate"),
		("DocDemSub", "dsb_recnum", "dsb_matternum_", "dsb_filepath", "dsb_subject, doc_listtype, dsb_credate"),
		("DocDepo", "dep_recnum", "dep_matternum_", "dep_filepath", "dep_desc, dep_filetranscript, dep_fileprep, dep_other, dep_location, dep_party, dep_date, lep_to, dep_credate, dep_creby, dep_revdate, dep_revby"),
		("DocDiscTable", "dit_recnum", "dit_matternum_", "dit_filepath", "dit_filetag, dit_other, dit_credate, dit_creby, dit_revdate, dit_revby"),
		("DocDisc", "dco_recnum", "dco_matternum_", "dco_filepath", "dco_filenum, dco_other, dco_credate, dco_revby, dco_revdate"),
		("Documents_Expense", "ID", "CaseID", "Link_Primary", "Description, l_Invoice, CheckNum, Cost, Due, Payee, DateCreated, CreatedBy, ModifDate, ModifBy"),
		("Documents_Hearings", "fkHearingID", "CaseID", "Link_Primary", "Description, Subject, DateCreated, CreatedBy, ModifDate, ModifBy"),
		("Documents_Insurance", "ID", "CaseID", "Link_Primary", "Description, PolicyNumber, ClaimNumber, Party, ModifDate, ModifBy"),
		("Documents_Liens", "Id", "CaseID", "Link_Primary", "Description, Party, LienRep, LienHolder, Amount, Reduction, AmountDue, DateCreated, ModifDate, ModifBy"),
		("Documents_Intake", "ID", "IntakeHeaderID", "Link_Primary", "DateCreated, CreatedBy, ModifDate, ModifBy"),
	];

	public ExtractTrialWorksTests()
	{
		// Each document table holds two rows, each linking its own file: the first on case 7 (intake
		// 8), the second on case 6 (intake 9). The first correspondence also links an other file.
		var Tables = new List<string>();
		foreach (var (Table, Id, Parent, Link, Others) in DocumentTables)
		{
			var (First, Second) = Table == "Documents_Intake" ? (8, 9) : (7, 6);
			Tables.Add($"CREATE TABLE {Table} ({Id}, {Parent}, {Link}, {Others}); INSERT INTO {Table} ({Id}, {Parent}, {Link}) VALUES (1, {First}, '{DocumentPath($"{Table}-1.txt")}'), (2, {Second}, '{DocumentPath($"{Table}-2.txt")}');");
		}
		Tables.Add($"UPDATE DocCorres SET dcn_other = '{DocumentPath("DocCorres-1o.txt")}' WHERE dcn_recnum = 1;");
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = string.Join(Environment.NewLine, Tables) + """
			CREATE TABLE INTAKE_LOG (IL_RECORD_ID, IL_PRACTICE_AREA, IL_OFFICE, OFFICE, IL_STATUS, IL_TITLE, IL_SUMMARY, IL_NOTES, LINKED_CONTACT_ID, FIRST_NAME, MIDDLE_NAME, LAST_NAME,
				ADDRESS1, CITY, STATE, ZIP, PRIMARY_PHONE, HOME_PHONE, CAR_PHONE, EMAIL_ADDRESS, DATE_OF_BIRTH, SOCIAL_SECURITY_NO, PRIMARY_CONTACT_ID, MATTER_ID, DATE_CREATED, IL_OPEN_BY);
			INSERT INTO INTAKE_LOG VALUES (8, 'PI', 'Austin', 'Austin', 'Open', 'Car crash', 'Rear-ended', NULL, 0, 'Ann', NULL, 'Lee', '1 Main St', 'Austin', 'TX', '78701', '555-0101', NULL, NULL, 'ann@lee.test', NULL, NULL, 0, 7, '2024-02-01', 'ad');
			INSERT INTO INTAKE_LOG VALUES (9, 'WC', 'Dallas', 'Dallas', 'Open', 'Fall', NULL, NULL, 5, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 0, 0, '2024-02-02', 'ad');
			CREATE TABLE CASETYPE_TABLE (PRACTICE_CODES, DESCRIPTION);
			INSERT INTO CASETYPE_TABLE VALUES ('PI', 'Personal injury'), ('WC', 'Workers comp');
			CREATE TABLE CaseStatusTypes (Subject, Description);
			INSERT INTO CaseStatusTypes VALUES ('Open', 'Being worked'), ('Settled', NULL);
			CREATE TABLE custom_SOL_Matter (UDF_ANSI_NULL, flagIsMatter, recordID, customFieldID, Ref4595, Ref4597, SOL_DateDOA, SOL_Date, SOL_Type, SOL_Complied, SOL_CompliedWho, SOL_ExtensionDate);
			CREATE TABLE CustomFieldValue (CustomFieldValueID, UDF_ANSI_NULL, flagIsMatter, recordID, customFieldID, MatterID);
			INSERT INTO custom_SOL_Matter VALUES (0, 1, 7, 3, 5, 7, '2023-05-01', '2025-05-01', 'Negligence', 0, NULL, NULL), (0, 1, 6, 3, 4, 6, NULL, '2026-01-01', NULL, 1, NULL, NULL);
			INSERT INTO CustomFieldValue VALUES (90, 0, 1, 7, 3, 7), (91, 0, 1, 6, 3, 6), (92, 0, 1, 7, 4, 7), (93, 0, 1, 6, 4, 6);
			CREATE TABLE custom_Marketing_Case (UDF_ANSI_NULL, flagIsMatter, recordID, customFieldID, SeenOnTV, SeenOnTV_InfluenceDecision, ReferralSourceType, ReferralSource);
			CREATE TABLE ReferralSourceType (ReferralSourceTypeID, ReferralSourceType_English, ReferralSourceType_Spanish);
			INSERT INTO custom_Marketing_Case VALUES (0, 1, 7, 4, '-1', '0', 1, 'Billboard'), (0, 1, 6, 4, '0', NULL, 9, NULL);
			INSERT INTO ReferralSourceType VALUES (1, 'TV', 'Televisión'), (2, 'Radio', 'Radio');
			CREATE TABLE Contact_CaseContact (ID, ContactID, MatterID_CaseTable, MatterID_Intake, Role, Party, Account);
			INSERT INTO Contact_CaseContact VALUES (1, 5, 7, NULL, 'Plaintiff', NULL, NULL), (2, 4, 6, 9, 'Witness', NULL, NULL), (3, 5, NULL, 8, 'Caller', NULL, NULL);
			CREATE TABLE ContactTypes (ID, Subject);
			INSERT INTO ContactTypes VALUES (1, 'Client'), (2, 'Expert');
			CREATE TABLE Contact_ContactType (ID, ContactID, MatterID_CaseTable, ContactTypeRoleID);
			INSERT INTO Contact_ContactType VALUES (1, 5, 7, 2), (2, 4, 6, 99);
			CREATE TABLE docket (docketid, docketidCTable, date_take, time_take, subject, explanation, flagcomplete, datecomplete, assignedTo, assignedBy, flagCompleteData, flagIsTask);
			INSERT INTO docket VALUES (20, 7, '2024-05-01', '2024-05-01 09:30:00', 'Hearing', 'At court', 0, NULL, 'ad', 'ad', -1, -1),
				(21, 6, NULL, NULL, 'File motion', 'Draft', -1, '2024-05-03', 'ad;bo', 'ad', -1, -1), (22, 6, NULL, NULL, 'Not a task', '', 0, NULL, '', '', -1, 0);
			CREATE TABLE Activity_Time (Fx_Act_Id, Fx_Mt_Id, Fx_User_Id, F_Dt, F_Dol_Rate, F_hr_Dur, Ft_Manual_Bill_Amount, F_Descrip, Fx_Task_Id, Fx_Code_Activity, F_Bl_Billable, F_Bl_Id, F_Bl_Cleared, Ft_Bill_Date, Ft_Last_Updated);
			INSERT INTO Activity_Time VALUES (30, 7, 'ad', '2024-03-01', 200, '1.500', 0, 'Drafting', NULL, NULL, 1, 1, 0, '2024-04-01', '2024-03-01'), (31, 7, 'ad', '2024-03-02', 200, '0.250', 0, 'Call', NULL, NULL, 1, 0, 0, NULL, '2024-03-02');
			CREATE TABLE Activity_Expense (Fx_Act_Id, Fx_Mt_Id, F_Dt, Fx_Task_Id, F_Descrip, F_Payee, F_Dol_Cost, F_tx_Link, F_Account, F_Chkno, F_Bl_Id, F_Typist, F_Dol_Reduction, F_Bl_Firm, Ft_Manual_Bill_Amount, Ft_Last_Updated, Fx_User_Id_Last_Updated);
			INSERT INTO Activity_Expense VALUES (40, 7, '2024-03-01', NULL, 'Filing fee', 'Court', 50, NULL, NULL, NULL, 1, NULL, 0, 0, 0, '2024-03-01', 'ad'), (41, 6, '2024-03-03', NULL, 'Copies', NULL, 12.5, NULL, NULL, NULL, 0, NULL, 0, 0, 0, '2024-03-03', 'ad');
			CREATE TABLE User_Table (naaudef, nainits, nadesig, naworke, daratepr);
			INSERT INTO User_Table VALUES ('ann', 'ad', 'ann@firm.test', 'Ann Dee', 200), ('bob', 'bo', '', 'Bob Oh', 0);
			CREATE TABLE UserNameTable (ID, IsDeleted, LoginName, Password);
			INSERT INTO UserNameTable VALUES (1, 0, 'ann', ''), (2, 1, 'bob', '');
			CREATE TABLE Contacts (ContactType);
			INSERT INTO Contacts VALUES ('Client'), ('Client'), ('Expert');
			CREATE TABLE AdverseParty (AdversePartyType);
			INSERT INTO AdverseParty VALUES ('Defendant'), ('Insurer');
			CREATE TABLE ContactPostal (ContactPostalId, ContactId, Name, Street, City, State, ZipCode);
			INSERT INTO ContactPostal VALUES (1, 4, 'Office', '9 Elm St', 'Dallas', 'TX', '75201'), (2, 5, 'Home', '3 Ash St', 'Waco', 'TX', '76701');
			CREATE TABLE Document (DocumentId, DisplayOrder, Recipient, RecipientType);
			CREATE TABLE DocumentClause_Documents (DocumentId_Documents, DocumentId_DocumentChange_Documents);
			CREATE TABLE DocumentChange_Documents (DocumentId_DocumentChange_Documents, CommunicationId_Documents_Mail);
			INSERT INTO Document VALUES (1, 1, 'ann@firm.test', 3), (2, 2, 'bob@roe.test', 0), (3, 1, 'safe@co.test', 0), (4, 2, 'ann@firm.test', 1);
			INSERT INTO DocumentClause_Documents VALUES (1, 10), (2, 10), (3, 20), (4, 20);
			INSERT INTO DocumentChange_Documents VALUES (10, 1), (20, 2);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		Directory.Delete(Documents, true);
	}

	private string DocumentPath(string Name)
	{
		var Path = System.IO.Path.Combine(Documents, Name);
		File.WriteAllText(Path, Name);
		return Path;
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

		/// <summary>
		/// A row of a record whose every member is required: blank texts, no dates, set by the caller's with.
		/// </summary>
		private static T Blank<T>()
		{
			var Row = (T)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(T));
			foreach (var Property in typeof(T).GetProperties().Where(x => x.CanWrite))
				if (Property.PropertyType == typeof(string))
					Property.SetValue(Row, "");
				else if (Property.PropertyType == typeof(System.Collections.Immutable.ImmutableArray<string>))
					Property.SetValue(Row, System.Collections.Immutable.ImmutableArray<string>.Empty);
			return Row;
		}

		// Contact 4 has no name parts: it is an organization named by its company.
		private static IAsyncEnumerable<Legacy.Contact_Contacts> Contacts(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] {
				Blank<Legacy.Contact_Contacts>() with { Id = 4, MatterId = 6, Type = "Client", Work_Company = "Acme Inc", Phone_Work = "555-0104" },
				Blank<Legacy.Contact_Contacts>() with { Id = 5, MatterId = 7, Type = "Client", FirstName = "Bob", LastName = "Roe", Address_Lines = "2 Oak St", Address_City = "Waco", Email_Primary = "bob@roe.test" },
			}.ToAsyncEnumerable();

		// Case 7 is open, case 6 closed; each names its practice area, office and attorney.
		private static IAsyncEnumerable<Legacy.Matter_CaseTable> Cases(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] {
				Blank<Legacy.Matter_CaseTable>() with { Id = 7, Subject = "Roe v. Doe", DisplayNumber = "C-7", Stage = Legacy.Matter_CaseTable_Stage.Open, PracticeAreaId = "PI", OfficeId = "Austin", User_Atty = "ad", Status0_Subject = "Open", Created_At = new DateTime(2024, 1, 1) },
				Blank<Legacy.Matter_CaseTable>() with { Id = 6, Subject = "Acme claim", DisplayNumber = "C-6", Stage = Legacy.Matter_CaseTable_Stage.Closed, PracticeAreaId = "WC", OfficeId = "Dallas", User_Atty = "ad", Timeline_Closed = new DateTime(2024, 6, 1), Created_At = new DateTime(2024, 1, 2) },
			}.ToAsyncEnumerable();

		// The docket's assignees: the reader's text is a bare table name.
		private static IAsyncEnumerable<Legacy.EventEntryAssignedToUser_DocketAssignedTo> Assignees(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new Legacy.EventEntryAssignedToUser_DocketAssignedTo[] { new() { Id = 1, DocketId = 20, AssignedTo = "bo" }, new() { Id = 2, DocketId = 21, AssignedTo = "bo" } }.ToAsyncEnumerable();

		/// <summary>
		/// A reader whose query SQLite cannot run (it names the dbo schema, or is not SQL): its own
		/// parser over the test's tables, through the query's own select list.
		/// </summary>
		private static PolymorphicDatabaseInvokerFunc<T> Select<T>(string Query) => (ConnectionString, ConnectionType, Token) => LegacyParser.ListAsync(ConnectionString, ConnectionType,
			typeof(T).GetMethod("Parser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<T, DataReaderParserContext>>(), Query, Token);

		private static IAsyncEnumerable<Legacy.Contact_AdverseParty> AdverseParties(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] {
				Blank<Legacy.Contact_AdverseParty>() with { Id = 1, MatterId = 7, ContactId_Contacts = null, Type = "Defendant", IsDefendant = true, FirstName = "Dan", LastName = "Doe", Email_Primary = "dan@doe.test" },
				Blank<Legacy.Contact_AdverseParty>() with { Id = 2, MatterId = 6, ContactId_Contacts = null, Type = "Insurer", Work_Company = "Safe Co", Phone_Work = "555-0199" },
			}.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.Contact_OtherAtty> OtherAttorneys(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] {
				Blank<Legacy.Contact_OtherAtty>() with { Id = 1, MatterId = 7, ContactId_Contacts = null, FullName = "Eve Law", Work_Company = "Law LLP", Email_Work = "eve@law.test" },
				Blank<Legacy.Contact_OtherAtty>() with { Id = 2, MatterId = 6, ContactId_Contacts = null, FullName = "Fay Counsel", Address_City = "Austin" },
			}.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.MatterCustomFieldValue_Style> Styles(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] {
				Blank<Legacy.MatterCustomFieldValue_Style>() with { Id = 1, MatterId = 7, Court_Name = "District Court", Judge_Name = "Judge Hay" },
				Blank<Legacy.MatterCustomFieldValue_Style>() with { Id = 2, MatterId = 6, CourtCase_Number = "24-100" },
			}.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.DocumentCategory_DocCategories> DocumentCategories(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new Legacy.DocumentCategory_DocCategories[] { new() { Id = 1, Subject = "Letters", Type = "" }, new() { Id = 2, Subject = "Pleadings", Type = "" } }.ToAsyncEnumerable();

		public required Func<string, string> DocumentPath { get; init; }

		/// <summary>
		/// A document table whose query text is not in the repository: two rows, on case 7 and case 6
		/// (contacts 5 and 4 for the contact documents), each linking its own file.
		/// </summary>
		private IAsyncEnumerable<T> Documents<T>(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) where T : Legacy.Documents__Base
			=> new[] { (Id: 1L, Case: 7L, Contact: 5L), (Id: 2L, Case: 6L, Contact: 4L) }.Select(x =>
			{
				var Row = Blank<T>();
				void Set(string Name, object Value) => typeof(T).GetProperties().First(y => y.Name == Name && y.CanWrite).SetValue(Row, Value);
				Set(nameof(Row.Id), x.Id);
				if (typeof(T) == typeof(Legacy.Documents_ContactDocuments))
					Set(nameof(Row.Parent_ContactId_Contacts), x.Contact);
				else
					Set(nameof(Row.Parent_MatterId_CaseTable), x.Case);
				Set(nameof(Row.Link_Primary), DocumentPath($"{typeof(T).Name}-{x.Id}.txt"));
				return Row;
			}).ToAsyncEnumerable();

		// Mail 1 stands on case 7 and intake 8, mail 2 on case 6; each links its own file and has a
		// sender and a recipient (mail 2 a copy too).
		private IAsyncEnumerable<Legacy.Documents_Mail> Mails(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] {
				Blank<Legacy.Documents_Mail>() with { Id = 1, Parent_MatterId_CaseTable = 7, Parent_MatterId_Intake = 8, Subject = "Offer", Body = "We offer 10k.", Sent = new DateTime(2024, 4, 1, 9, 0, 0), Link_Primary = DocumentPath("Documents_Mail-1.txt") },
				Blank<Legacy.Documents_Mail>() with { Id = 2, Parent_MatterId_CaseTable = 6, Subject = "Claim", Body = "Claim filed.", Sent = new DateTime(2024, 4, 2), Link_Primary = DocumentPath("Documents_Mail-2.txt") },
			}.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers { { Notes }, { Clients }, { Contacts }, { Cases }, { Assignees }, { AdverseParties },
				{ Select<Legacy.User_UserNameTable>("SELECT IsDeleted, LoginName, Password FROM UserNameTable ORDER BY UserNameTable.ID") },
				{ Select<Legacy.ContactCategory_Contacts>("SELECT DISTINCT ContactType FROM Contacts") }, { Select<Legacy.ContactCategory_AdverseParty>("SELECT DISTINCT AdversePartyType FROM AdverseParty") },
				{ Select<Legacy.ContactAddress_ContactPostalAddress>("SELECT ContactPostalId, ContactId, Name, Street, City, State, ZipCode FROM ContactPostal ORDER BY ContactPostalId ASC") },
				{ Select<Legacy.CommunicationParticipatingEmail_MailAddress>("SELECT dcm.CommunicationId_Documents_Mail, d.DisplayOrder, d.Recipient, d.RecipientType FROM Document AS d INNER JOIN DocumentClause_Documents AS DocumentClause_Documents ON d.DocumentId = DocumentClause_Documents.DocumentId_Documents INNER JOIN DocumentChange_Documents AS dcm ON DocumentClause_Documents.DocumentId_DocumentChange_Documents = dcm.DocumentId_DocumentChange_Documents ORDER BY CommunicationId_Documents_Mail ASC, DisplayOrder ASC") },
				{ OtherAttorneys }, { Styles }, { DocumentCategories }, { Documents<Legacy.Documents_Ancillary> }, { Documents<Legacy.Documents_Appeals> }, { Documents<Legacy.Documents_ContactDocuments> },
				{ Documents<Legacy.Documents_Medical> }, { Documents<Legacy.Documents_Memo> }, { Documents<Legacy.Documents_Pleadings> }, { Documents<Legacy.Documents_Research> },
				{ Documents<Legacy.Documents_Subpoena> }, { Documents<Legacy.Documents_TrialMaterial> }, { Documents<Legacy.Documents_WitnessInterview> }, { Mails } };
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
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException, new Database { Connection = Target, DocumentPath = DocumentPath });

		using var Context = Store.Connect();
		async Task<List<T>> All<T>() where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(x => x.Final)];
		var (Case6, Case7, Intake8, Intake9) = (Agent.Id_Matter_CaseTable(6), Agent.Id_Matter_CaseTable(7), Agent.Id_Matter_Intake(8), Agent.Id_Matter_Intake(9));
		var (Contact4, Contact5, Adverse1, Adverse2, Other1, Other2) = (Agent.Id_Contact_Contacts(4), Agent.Id_Contact_Contacts(5), Agent.Id_Contact_AdverseParty(1), Agent.Id_Contact_AdverseParty(2), Agent.Id_Contact_OtherAtty(1), Agent.Id_Contact_OtherAtty(2));

		// An intake whose linked contact is 0 (none) makes its own contact, address, phone and
		// e-mail; intake 9 names contact 5. A case's client is the first client on it; an open case
		// is active, a closed one closed.
		Assert.Equal([(Case6, "Acme claim", Contact4, "WC"), (Case7, "Roe v. Doe", Contact5, "PI"), (Intake8, "Car crash", Intake8, "PI"), (Intake9, "Fall", Contact5, "WC")],
			(await All<MatterPacket>()).Select(x => (x.Id, x.Subject, x.ClientContact.Id, x.PracticeArea.Id)).Order());
		Assert.Equal([(Case6, "C-6", PacketStatus.Closed), (Case7, "C-7", PacketStatus.Active)],
			(await Context.DbSet<MatterPacket>().ToListAsync()).Where(x => x.Id.StartsWith(Case7[..^1])).Select(x => (x.Id, x.Original.ReferenceCode, x.Original.Status)).Order());
		// A contact or adverse party with no name parts is an organization named by its company; an
		// other attorney is a contact of its own.
		Assert.Equal([(Adverse1, "Dan Doe", ContactPacketKind.Person), (Adverse2, "Safe Co", ContactPacketKind.Organization), (Contact4, "Acme Inc", ContactPacketKind.Organization),
			(Contact5, "Bob Roe", ContactPacketKind.Person), (Other1, "Eve Law", ContactPacketKind.Person), (Other2, "Fay Counsel", ContactPacketKind.Person), (Intake8, "Ann Lee", ContactPacketKind.Person)],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName, x.Original.Kind)).Order());
		// A contact's own address, and each row of the address table under its label.
		Assert.Equal([("Austin", Intake8, ""), ("Dallas", Contact4, "Office"), ("Waco", Contact5, ""), ("Waco", Contact5, "Home")],
			(await All<PostalAddressPacket>()).Select(x => (x.City, x.Parent.Id, x.Subject)).Order());
		Assert.Equal([("555-0101", Intake8), ("555-0104", Contact4), ("555-0199", Adverse2)], (await All<PhoneAddressPacket>()).Where(x => x.PhoneNumber is { Length: > 0 }).Select(x => (x.PhoneNumber, x.Parent.Id)).Order());
		Assert.Equal([("ann@lee.test", Intake8), ("bob@roe.test", Contact5), ("dan@doe.test", Adverse1), ("eve@law.test", Other1)], (await All<EmailAddressPacket>()).Select(x => (x.Value, x.Parent.Id)).Order());
		// The contact and adverse party types are categories that their contacts join; other
		// attorneys join a category named OpposingAttorney, which no agent stores.
		Assert.Equal(["Client", "Defendant", "Expert", "Insurer"], (await All<ContactCategoryPacket>()).Select(x => x.Subject).Order());
		Assert.Equal([(Adverse1, Agent.Id_ContactCategory_AdverseParty("Defendant")), (Adverse2, Agent.Id_ContactCategory_AdverseParty("Insurer")), (Contact4, Agent.Id_ContactCategory_Contacts("Client")),
			(Contact5, Agent.Id_ContactCategory_Contacts("Client")), (Other1, CustomFieldDefinitionPacketNames.OpposingAttorney), (Other2, CustomFieldDefinitionPacketNames.OpposingAttorney)],
			(await All<ContactCategoryParticipatingEntityPacket>()).Select(x => (x.Participant.Id, x.ContactCategory.Id)).Order());

		// Each case has its attorney, its client, its case contacts under their roles (on the intake
		// too where the row names one), its typed contacts (an unknown type's role is blank), its
		// other attorney and its adverse party under the party's type, as the opposing party and
		// as defendant where flagged.
		Assert.Equal(new[] {
			(Case6, "ad", "Attorney"), (Case6, Contact4, "Client"), (Case6, Contact4, "Witness"), (Case6, Contact4, ""), (Case6, Other2, "OpposingAttorney"), (Case6, Adverse2, "OpposingParty"), (Case6, Adverse2, "Insurer"),
			(Case7, "ad", "Attorney"), (Case7, Contact5, "Client"), (Case7, Contact5, "Plaintiff"), (Case7, Contact5, "Expert"), (Case7, Other1, "OpposingAttorney"), (Case7, Adverse1, "OpposingParty"),
			(Case7, Adverse1, "Defendant"), (Case7, Adverse1, "Defendant"), (Intake8, Contact5, "Caller"), (Intake9, Contact4, "Witness") }.Order(),
			(await All<MatterParticipatingEntityPacket>()).Select(x => (x.Matter.Id, x.Participant.Id, x.Participant.Role)).Order());
		Assert.Equal([(Case6, "Dallas"), (Case7, "Austin"), (Intake8, "Austin"), (Intake9, "Dallas")],
			(await All<OfficeParticipatingEntityPacket>()).Select(x => (x.Participant.Id, x.Office.Id.Split(',')[^1])).Order());
		Assert.Equal([("PI", "Personal injury"), ("WC", "Workers comp")], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal(["Austin", "Dallas"], (await All<OfficePacket>()).Select(x => x.Subject).Order());
		var Stages = (await Context.DbSet<MatterStagePacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal(["Open", "Settled"], Stages.Select(x => x.Final.Subject));
		Assert.Equal("Being worked", Stages[0].Final.Description);
		// A user whose login's initials are its own is known by them.
		Assert.Equal([("ad", "Ann Dee", "ann", PacketStatus.None), ("bo", "Bob Oh", "bob", PacketStatus.Deleted)], (await All<UserPacket>()).Select(x => (x.Id, x.FullName, x.UserName, x.Status)).Order());

		// Time and expense stand on their case; a billed entry on the billed invoice, the others on the write-off credit.
		Assert.Equal([(Case7, TimeSpan.FromMinutes(90), VirtualRecords.Invoice.Billed_But_No_InvoiceId), (Case7, TimeSpan.FromMinutes(15), Module.Agents.WriteOffServices.Id_Invoice_Credit())],
			(await Context.DbSet<TimeActivityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Parent.Id, x.Final.Duration, x.Final.ArInvoice.Id)));
		Assert.Equal([(Case7, VirtualRecords.Invoice.Billed_But_No_InvoiceId), (Case6, Module.Agents.WriteOffServices.Id_Invoice_Credit())],
			(await Context.DbSet<ExpenseActivityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Parent.Id, x.Final.ArInvoice.Id)));

		// The definitions are stored once though the engine lists their agent twice. Blank fields
		// make no value; the clients' genders stand on their contacts, a company on its employer
		// field (the unknown employer's text where a contact names none).
		Assert.Equal(45, (await All<CustomFieldDefinitionPacket>()).Count);
		Assert.Empty(await All<ErrorPacket>());
		Assert.Equal(new[] {
			(Contact4, CustomFieldDefinitionPacketNames.Employer_Name, Module.Agents.IdSuffixes.Id_Unknown), (Contact4, CustomFieldDefinitionPacketNames.Gender, "M"), (Contact5, CustomFieldDefinitionPacketNames.Gender, "F"),
			(Adverse2, CustomFieldDefinitionPacketNames.Employer_Name, "Safe Co"), (Other1, CustomFieldDefinitionPacketNames.Employer_Name, "Law LLP"),
			(Case6, nameof(Legacy.MatterCustomFieldValue_Sol.SOL_Complied), "True"), (Case6, CustomFieldDefinitionPacketNames.Statute_Date, "2026-01-01T00:00:00.0000000"),
			(Case6, nameof(Legacy.MatterCustomFieldValue_Style.CourtCase_Number), "24-100"), (Case6, "SeenOnTv", "False"), (Case6, "SeenOnTv_InfluenceDecision", "False"),
			(Case7, CustomFieldDefinitionPacketNames.Accident_Date, "2023-05-01T00:00:00.0000000"), (Case7, nameof(Legacy.MatterCustomFieldValue_Sol.SOL_Complied), "False"),
			(Case7, nameof(Legacy.MatterCustomFieldValue_Sol.SOL_Type), "Negligence"), (Case7, CustomFieldDefinitionPacketNames.Statute_Date, "2025-05-01T00:00:00.0000000"),
			(Case7, "Court_Name", "District Court"), (Case7, "Judge_Name", "Judge Hay"), (Case7, "ReferralSource", "Billboard"), (Case7, "ReferralSourceType_English", "TV"),
			(Case7, "ReferralSourceType_Spanish", "Televisión"), (Case7, "SeenOnTv", "True"), (Case7, "SeenOnTv_InfluenceDecision", "False") }.Order(),
			(await All<CustomFieldValuePacket>()).Select(x => (x.Parent.Id, x.CustomFieldDefinition.Id, x.Value)).Order());

		// A note stands under each case and intake it names; one that names none is left out. Each
		// intake has its intake note, and a case its filled status slot.
		Assert.Equal([($"[{Module.Agents.NoteSecondaryIds.CaseStatus0}] Open", Case7), ("IntakeNotes", Intake8), ("IntakeNotes", Intake9), ("Note 1", Case7), ("Note 2", Case7), ("Note 2", Intake8)],
			(await All<NotePacket>()).Select(x => (x.Subject, x.Parent.Id)).Order());

		// A dated docket task is a calendar entry of an hour, an undated one a task; each stands on
		// its case with the users it is assigned to, in its row and in the assignments, once each.
		// The row that is not a task is left out.
		var Docket20 = Agent.Id_TaskEntry_Docket(20);
		Assert.Equal([(Docket20, "Hearing", TimeSpan.FromHours(1))], (await All<CalendarEntryPacket>()).Select(x => (x.Id, x.Subject, x.Date.Till!.Value - x.Date.From!.Value)));
		Assert.Equal([(Docket20, Case7)], (await All<CalendarEntryRelatedEntityPacket>()).Select(x => (x.CalendarEntry.Id, x.RelatedTo.Id)));
		Assert.Equal(["ad", "bo"], (await All<CalendarEntryParticipatingEntityPacket>()).Select(x => x.Participant.Id).Order());
		var Docket21 = Agent.Id_TaskEntry_Docket(21);
		Assert.Equal([(Docket21, "File motion", TaskEntryPacketStage.Closed)], (await All<TaskEntryPacket>()).Select(x => (x.Id, x.Subject, x.Stage)));
		Assert.Equal([(Docket21, Case6)], (await All<TaskEntryRelatedEntityPacket>()).Select(x => (x.TaskEntry.Id, x.RelatedTo.Id)));
		Assert.Equal(["ad", "bo"], (await All<TaskEntryAssignedToEntityPacket>()).Select(x => x.AssignedTo.Id).Order());

		// Each document table's rows make a file for each linked file on its case (intake, contact),
		// a mail on each of its case and intake, with a version reading that file; a blank link makes none.
		string[] Hidden = [nameof(Legacy.Documents_Ancillary), nameof(Legacy.Documents_Appeals), nameof(Legacy.Documents_ContactDocuments), nameof(Legacy.Documents_Medical), nameof(Legacy.Documents_Memo),
			nameof(Legacy.Documents_Pleadings), nameof(Legacy.Documents_Research), nameof(Legacy.Documents_Subpoena), nameof(Legacy.Documents_TrialMaterial), nameof(Legacy.Documents_WitnessInterview)];
		var Files = await All<DocumentFilePacket>();
		Assert.Equal(DocumentTables.Select(x => x.Table).Concat(Hidden)
			.SelectMany(x => x switch { "Documents_Intake" => [(x, Intake8), (x, Intake9)], "Documents_ContactDocuments" => [(x, Contact5), (x, Contact4)], _ => new[] { (x, Case7), (x, Case6) } })
			.Select((x, i) => ($"{x.Item1}-{i % 2 + 1}", x.Item2)).Append(("DocCorres-1o", Case7)).Concat([("Documents_Mail-1", Case7), ("Documents_Mail-1", Intake8), ("Documents_Mail-2", Case6)]).Order(),
			Files.Select(x => (x.File.Name, x.Parent.Id)).Order());
		var Versions = await All<DocumentFileVersionPacket>();
		Assert.Equal(Files.Select(x => x.Id).Order(), Versions.Select(x => x.DocumentFile.Id).Order());
		Assert.All(Versions, x => Assert.Equal(Path.GetFileName(x.Content.FromPath), File.ReadAllText(x.Content.FromPath)));
		// The document categories stand as listed; every file names the harness's migration-failures
		// category instead, which no agent stores.
		Assert.Equal([("1", "Letters"), ("2", "Pleadings")], (await All<DocumentCategoryPacket>()).Select(x => (x.Id, x.Subject)).Order());
		Assert.Equal([Module.Agents.HarnessMatterCategory._99___MIGRATION_FAILURES], Files.Select(x => x.DocumentCategory.Id).Distinct());

		// A mail is an e-mail on its case and intake, with its addresses under their roles. Its link
		// to a document file names the mail's own id, which no file takes: the files that its
		// document agent stores are named by the mail, its parent and its file.
		var (Mail1, Mail2) = (Agent.Id_Documents_Mail(1), Agent.Id_Documents_Mail(2));
		Assert.Equal([(Mail1, CommunicationPacketKind.Email, "Offer", "We offer 10k.", new DateTimeOffset(2024, 4, 1, 9, 0, 0, TimeSpan.Zero)), (Mail2, CommunicationPacketKind.Email, "Claim", "Claim filed.", new DateTimeOffset(2024, 4, 2, 0, 0, 0, TimeSpan.Zero))],
			(await All<CommunicationPacket>()).Select(x => (x.Id, x.Kind, x.Subject, x.Body.Text, x.Date.From!.Value)).Order());
		Assert.Equal([(Mail1, Case7), (Mail1, Intake8), (Mail2, Case6)], (await All<CommunicationRelatedEntityPacket>()).Select(x => (x.Communication.Id, x.RelatedTo.Id)).Order());
		Assert.Equal([(Mail1, CommunicationParticipatingPacketRole.From, "ann@firm.test"), (Mail1, CommunicationParticipatingPacketRole.To, "bob@roe.test"), (Mail2, CommunicationParticipatingPacketRole.To, "safe@co.test"), (Mail2, CommunicationParticipatingPacketRole.Cc, "ann@firm.test")],
			(await All<CommunicationParticipatingEmailAddressPacket>()).OrderBy(x => x.Id).Select(x => (x.Communication.Id, x.Role, x.Participant.Email)));
		Assert.Equal([(Mail1, Mail1), (Mail2, Mail2)], (await All<CommunicationRelatedDocumentFilePacket>()).Select(x => (x.Communication.Id, x.DocumentFile.Id)).Order());
		Assert.DoesNotContain(Files, x => x.Id == Mail1 || x.Id == Mail2);
		Assert.All(Files.Where(x => x.File.Name.StartsWith("Documents_Mail")), x => Assert.StartsWith($"{Agent.Id_Documents_Mail(x.File.Name[^1] - '0')},{x.Parent.Id},", x.Id));
	}
}
