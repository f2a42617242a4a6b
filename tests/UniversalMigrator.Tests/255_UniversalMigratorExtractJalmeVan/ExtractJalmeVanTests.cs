/*
 * Runs the extractor against a temporary SQLite file and checks the packets it leaves in the test
 * store. The constructor builds and fills the file before each test. The nested Database hands the
 * run its readers in order: parsers over substitute tables for four record kinds, then any rows
 * the test supplies, then the module's own readers. Each test enables every include with the
 * SQLite connection and UTC, passes the run a predicate that matches SqliteException, and then
 * queries the store by packet type. Dispose drops pooled connections before deleting the file.
 */
using System.Data;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Legacy = UniversalMigrator.Extract.JalmeVan.Legacy;
using Module = UniversalMigrator.Extract.JalmeVan;

namespace UniversalMigrator.Tests.Extract.JalmeVan;

/// <summary>
/// The JalmeVan extractor over a SQLite database holding the matter and matter note tables whose
/// queries the records give, and a test table named in the options, read whole as custom objects.
/// The expense entries' query is SQL Server only (`Id=r.ExpenseEntryID`) and the genders', expense
/// templates' and judges' queries name the `dbo` schema, which SQLite cannot hold: their parsers
/// read rows of exactly those queries' columns (the expense entries' two dates both named
/// IsShortFormatDate). The counties come from their own query; the cities that the judges wait for
/// are handed in, none (their column names are in Strings).
/// Unserved: every other reader; its query or columns sit in text tables that are not in this
/// repository (Objects.Resources, a.cf, Strings, the matter-contact column constants).
/// </summary>
public sealed class ExtractJalmeVanTests : IDisposable
{
	/// <summary>
	/// Belongs to this test instance, like the SQLite file, and is disposed with it.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// A new Guid in the file name gives every test instance its own database file in the temp
	/// folder.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"jalmevan-{Guid.NewGuid():N}.sqlite");

	/// <summary>
	/// The source columns of the matter query's select list.
	/// </summary>
	private const string MatterColumns = """
		_Custom_Blobfieldname14, _Custom_Blobfieldname20, _Custom_Blobfieldname27, _Custom_Blobfieldname35, _Custom_Blobfieldname36, _Custom_Blobfieldname37,
		_Custom_Blobfieldname38, _Custom_Blobfieldname39, _Custom_Blobfieldname40, _Custom_Blobfieldname50, _Custom_Blobfieldname52, _Custom_Blobfieldname53,
		_Custom_Blobfieldname54, _Custom_Blobfieldname55, _Custom_Blobfieldname56, _Custom_Blobfieldname57, Account, Matter, MatterstatusID, StatusChangeDate,
		PracticeareaID, MatterdescID, MatterDateOpened, OpenDateDayportion, FK_JudgeID, FK_ResponsableAttorneyID, MatterstageID, StageDate, MatterstagedescID,
		EndDate, Reference, SafekeepingSlipAttorTrustAcctID, Priority, Number_1099_Settlement, Diary1, Diary2, Diary3, MatterCount, Description,
		InstructionDate, ModifyDate, DiaryStatus, DiaryPer, MatterConflictCheckTypeID, Field1, Field2, Field3, Field4, Field5, TemplateAttrFlag,
		ConflictCheckExcludeFlag, MatterSecureFlag, InactiveSetBy_EmployeeID, InactiveReason, InactiveDateSet, FlatFeeAmountCurMonth, FlatFeeAmountNextMonth,
		MatterSecureLevelReadID, MatterSecureLevelWriteID, FlatFeeAllPostedCurMonth, FlatFeeAllPostedNextMonth, FlatFeeAmountLastMonth, MatterApprovedFlag,
		ApprovedAndTransferred, MatterClosedLegal3rdApprovalFlag, MatterTrackID, MatterTrackSubID, MatterClassID, MatterPlanDate, MatterPlanFQDate,
		MatterPlanID, InitialConferenceDate, CMCDate, FQCMCFlag, JuryDemandFlag, JuryDemandDate, DayCount, DaysUntilTrial, AllowTrustWithdFlag,
		MatterWaiveTrustAccountReq, MatterExpPeriod_Y, MatterExpPeriod_Q, MatterExpPeriod_M, ActionOnLicense, TrackingTrialLikely, TrackingCaseEvaluation,
		TrackingImpact, Billable, Custom_Blobfieldname14, Custom_Vlookup17, Custom_Blobfieldname20, Custom_Vlookup24, Custom_Blobfieldname27,
		Custom_Vlookup32, Custom_Blobfieldname35, Custom_Blobfieldname36, Custom_Blobfieldname37, Custom_Blobfieldname38, Custom_Blobfieldname39,
		Custom_Blobfieldname40, Custom_Date41, Custom_Date42, Custom_Index, Custom_Vlookup47, Custom_Date48, Custom_Blobfieldname50, Custom_Vlookup51,
		Custom_Blobfieldname52, Custom_Blobfieldname53, Custom_Blobfieldname54, Custom_Blobfieldname55, Custom_Blobfieldname56, Custom_Blobfieldname57,
		Custom_Cal, Custom_Filenum, PermitNumberCombine, Custom_TimekeeperStartDate, Custom_Matter, Custom_MatterAddress, Custom_Printdefault,
		Custom_Printdefault2, Custom_PreviousVal1, Custom_PreviousVal2, Custom_FamilyCaseNumber, Custom_FamilyCaseOtherCaseManagerName,
		Custom_FamilyCaseOtherCaseManagerEmail, Custom_FamilyCaseOtherCaseManagerPhone, Custom_FamilyCaseOtherCaseManagerFax,
		Custom_FamilyCaseOtherAttorneyFullName, Custom_FamilyCaseOtherAttorneyEmail, Custom_FamilyCaseOtherAttorneyPhone, Custom_FamilyCaseOtherAttorneyFax,
		Custom_FamilyCaseReferenceDate, Custom_FamilyHearingReferralDate, Custom_FamilyHearingOfficer, Custom_FamilyHearingReferral,
		Custom_FamilyCaseCorrespondenceIn, Custom_FamilyCaseCorrespondenceOut, Custom_FamilyCaseNoticeCourtDate, Custom_FamilyCaseCourtDate,
		Custom_FamilyCaseNoticeCarrier, Custom_TrafficTicketsInfractions, Custom_TrafficIssueDate, Custom_TrafficCourtDate, Custom_TrafficFees,
		Custom_NoticeOfAppealRecd, Custom_NoticeOfAppealNextHearingDat, Custom_IssueDate, Custom_TrialCourtDate, Custom_TrialCourtDept,
		Custom_WritTermPayable, Custom_BondPremium, Custom_BondCost, Custom_BondPrincipal, Custom_BondAmount, Custom_BondIssuingInsurance,
		Custom_BondRetention, Custom_BondType, Custom_QCaseNumber, Custom_QCaseName, Custom_QApprovedDate, Custom_Qtribunal, Custom_Date1, Custom_Date2,
		Custom_Date3, Custom_RetainerNumber, Custom_Priority, Custom_Number3, Custom_Number4_1, Custom_MatterSettlementAmount, Custom_Vlookup108,
		Custom_Vlookup2, Custom_Vlookup3, Custom_EstimatedCost, Custom_Number4, Custom_V, Custom_ValueLow, Custom_ValueHigh, Custom_CaseType, Custom_SSN,
		Custom_MonthlyPayment, Custom_Vlookup128, Custom_GovernmentEntity, Custom_Date5, Custom_Date6, Custom_Gender, Custom_Gender_A, Custom_Gender_D,
		Custom_Accident_Address, Custom_Accident_CityState, Custom_AccidentDate, Custom_AccidentTime, Custom_Captdef, Custom_Captpl, Custom_Agency,
		Custom_Agency_Ref, Custom_Harm, Custom_IdGov, Custom_Injury, Custom_InjuryData, Custom_Named, Custom_Opponent, Custom_SettlementDate,
		Custom_SettlementReason, Custom_Court_id, Custom_ErrorsOmissions, custom_GorP, Custom_BreachOfContract, Custom_MatterEffectiveDate,
		Custom_CoreFirmCounsel, Custom_DIF, Custom_DefenseCounsel, Custom_DefenseOpening, Custom_DefenseResolution, Custom_Headnote, Custom_MatterMRDate,
		Custom_MattersHandledBefore, Custom_PlaintiffCounsel, Custom_PracticeAreaOpening, Custom_PracticeAreaResolution, Custom_PreviousRoleInMatter,
		Custom_PreviousRoleInMatterDate, Custom_PreviousRoleInMatterSt, Custom_Re2, Custom_RoleInTheMatter, Custom_RoleInTheMatterDate,
		Custom_RoleInTheMatterState, Custom_Session, Custom_SubstantialCompletion, Custom_SupportForNDA, Custom_DecisionToAppealDate, xflag,
		New1099ManagerVersion, Custom_MatterEstimatedValue, DateTickled, Custom_Zip8, Custom_Zip9, SendDiaryFlag, Custom_QIdNumber, Custom_QProceedingType,
		Custom_QFileDate, Custom_ESC_EmailSubFolder, Custom_Vlookup436, Custom_Vlookup445, Custom_Vlookup448, Custom_Vlookup459, Custom_Vlookup465,
		Custom_WCA_Manifestation_Date, Custom_Vlookup464, Custom_Vlookup455, Custom_CaseManagementStatus, Custom_Date134, Custom_Date136, Custom_Source,
		Custom_Vlookup138, Custom_Vlookup140, Custom_Date142, Custom_Vlookup144, Custom_Vlookup145, Custom_Vlookup146, Custom_FamilyCaseState,
		Custom_Vlookup148, Custom_Vlookup163, Custom_Vlookup164, Custom_Number167, Custom_Vlookup169, Custom_Number170, Custom_Vlookup171, Custom_Date172,
		Custom_Vlookup173, Custom_JudgeName, Custom_Date175, Custom_Date176, Custom_Date177, Custom_Date178, Custom_Date179, Custom_Date181, Custom_Date182,
		Custom_Date183, Custom_Vlookup184, Custom_FactFindingDeadline, Custom_PreHearingDeadline, Custom_FinalWitnessList, Custom_Vlookup189, Custom_Date559,
		Custom_Date562, Custom_Date563, Custom_Date566, Custom_Date569, Custom_Date589, Custom_Date611, Custom_Date621, Custom_Date640, Custom_Date642,
		Custom_Date659, Custom_Date693, Custom_Vlookup496, Custom_Vlookup510, Custom_Number544, Custom_Number596, Custom_Date598, Custom_Number600,
		Custom_Vlookup601, Custom_Number608, Custom_Number610, Custom_Number618, Custom_Number620, Custom_Number635, Custom_Number637, Custom_Number656,
		Custom_Number674, Custom_Number684, Custom_Number685, Custom_Number691, Custom_Vlookup680, Custom_Date38_1, Custom_Date38_2, Custom_Date38_3,
		Custom_Accident_Number, Custom_ESC_FirmFileNumber, Custom_ESC_FirmMatterNum, Custom_Vlookup61, Custom_Vlookup65, Custom_Vlookup66, Custom_Vlookup74,
		Custom_MatterDeadline, Custom_Vlookup86, Custom_Vlookup636, Custom_Vlookup651, Custom_Vlookup683, Custom_EthicsHoldExpDate, pending_cd, accrue_cd,
		merge_cd, merge_reason, overwrite_indic, custom_Auto_blocker, custom_MDL_Number, Custom_USDistrict, Custom_FLSA_Start_Date, Custom_UPL,
		Custom_Vlookup555, Custom_InactivityDays, Custom_Vlookup17_Vlookup, Custom_Vlookup24_Vlookup, Custom_Vlookup32_Vlookup, TrackingAlternativeDispute,
		TrackingMedIneligible, TrackingReadiness, Custom_Vlookup447, U86, U66, U67, U69, U80, U81, U107, U192, U234, MatterPlanID_Migrated, U268, U159, U426,
		U380, U290, U290_Big, FamilyMatter, U59, U91, U91_email, U539, U309, ClosePartialFlag, FirstRelatedMatter, FirstRelatedMatterTerminal,
		MatterPartitionRawIdent, MatterPartitionRawKey, MatterPartitionDefIdent, MatterPartitionDefKey, MatterTreeFlag, FirmRoleGroupFamilyRoot, Effectivity,
		Created, Modified, Timestamp, CreatedTimeZone, ModifiedTimeZone, CreatedOffset, ModifiedOffset, CreatedOSUser, ModifiedOSUser, CreatedContext,
		ModifiedContext, CreatedContextVersion, ModifiedContextVersion, Deleted, DeletedTimeZone, DeletedOffset, DeletedOSUser, DeletedContext,
		DeletedContextVersion, DocumentServerWorkspaceId, DocumentServerMatterId, RecordID
		""";

	/// <summary>
	/// Opening the connection creates the file at Source, and the single ExecuteNonQuery runs every
	/// statement in the command text.
	/// </summary>
	public ExtractJalmeVanTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		// Notes 5 and 6 both belong to case file 7, and note 6 is cancelled with a zero date.
		// tblBloodTests is the test table the first test names, and ExpenseRows, GenderRows,
		// TemplateRows and JudgeRows are the substitute tables the Database parsers read. Expense
		// 31 sits under matter 7. Expense 32 sits under matter 8, has IsDeleted 1 and a paid day
		// count of 81514, one day past 81513, which the assertions read as 2024-03-02. Judge 41 is
		// in county 5. Matter 7 points at judge 41 and gender F, and matter 8 at no judge and
		// gender M.
		using var Command = Connection.CreateCommand();
		// Dates are day counts from 1800-12-28: 81513 is 2024-03-01. A row without an id is no note.
		Command.CommandText = """
			CREATE TABLE tblMatterNotes (MatterNoteId, Date, CaseFileId, CompanyId, TypeId, Cancelled, Urgent, Subject, Notes, CreatedBy, TimeOfDate, ModifiedDate, ModifiedTime);
			INSERT INTO tblMatterNotes VALUES
				(5, 81513, '7', 0, 3, 0, 0, 'Call', 'Called the client.', 0, 0, 81513, 0),
				(6, 0, '7', 0, 3, 1, 0, 'Void', 'Entered twice.', 0, 0, 0, 0),
				(0, 81513, '7', 0, 3, 0, 0, 'Orphan', 'No id.', 0, 0, 0, 0);
			CREATE TABLE tblBloodTests (Id, Result);
			INSERT INTO tblBloodTests VALUES (1, 'Negative'), (2, 'Positive');
			CREATE TABLE ExpenseRows (Id, ContactID, Custom_ExpenseEntry_VendorID, TemplateId, MatterId, InvoiceID, Authorized_By_User_ID, Paid_By_User_ID, IsDeleted, ReferenceCode, Subject,
				Date_Paid, Date_Authorized, Total_Override, Quantity, UnitPrice, IncludeInterest, Interest, Custom_ExpenseEntry_CheckNumber, Custom_ExpenseEntry_Method, Description);
			INSERT INTO ExpenseRows VALUES (31, 0, 0, 0, '7', '', 0, 0, 0, 'E-31', 'Filing fee', 81513, 81512, 100, 1, 100, 1, 0, '', '', 'Court filing'),
				(32, 0, 0, 0, '8', '', 0, 0, 1, 'E-32', 'Copies', 81514, 0, 12.5, 50, 0.25, 1, 0, '', '', '');
			CREATE TABLE GenderRows (gender_id, referencecode, subject, id);
			INSERT INTO GenderRows VALUES (1, 'F', 'Female', 1), (2, 'M', 'Male', 2);
			CREATE TABLE TemplateRows (expenseentrytemplate_id, referencecode, subject, defaultamount, ismedical, id);
			INSERT INTO TemplateRows VALUES (11, 'FIL', 'Filing', 0, 0, 11), (12, 'MED', 'Records', 25, 1, 12);
			CREATE TABLE JudgeRows (concern_id, concernentityunit, firstname, lastname, concerndisplayname, street1, street2, city_rowid, state_rowid, county_rowid, postalcode,
				phone1, phone9, fax, email, note, memo, custom_contact_lawclerk, custom_contact_partclerk, custom_contact_motionday, custom_contact_clericalallowed,
				custom_contact_appearancenecessary, id);
			INSERT INTO JudgeRows VALUES (41, 'I', 'Ada', 'Cole', 'Ada Cole', '1 Court Sq', '', 0, 0, 5, '10001', 0, 0, 0, '', '', '', '', '', '', 0, 0, 41),
				(42, 'I', 'Ben', 'Dunn', 'Ben Dunn', '', '', 0, 0, 0, '', 0, 0, 0, '', '', '', '', '', '', 0, 0, 42);
			CREATE TABLE County (Id, Subject, State);
			INSERT INTO County VALUES (5, 'Kings', 'NY'), (6, 'Queens', 'NY');
			""" + $"CREATE TABLE matter ({MatterColumns});" + """
			-- A matter without a record id is no matter.
			INSERT INTO matter (RecordID, Matter, MatterstatusID, PracticeareaID, MatterstageID, MatterDateOpened, ModifyDate, Custom_Cal, Custom_MatterSettlementAmount, Custom_Gender, FK_JudgeID) VALUES
				('7', 'Lee v. Ray', 0, 2, 3, 81513, 81513, 'Civil list', 25000, 'F', 41),
				('8', 'Old claim', 1, 2, 3, 81400, 81513, '', 0, 'M', 0),
				('', 'No id', 0, 2, 3, 81513, 81513, '', 0, '', 0);
			""";
		Command.ExecuteNonQuery();
	}

	/// <summary>
	/// The genders, expense templates, judges and expense entries through their own parsers, from
	/// rows of exactly their queries' columns; the cities that the judges wait for (none); the
	/// test's rows, if any; the rest from the module's readers.
	/// </summary>
	private sealed class Database(params PolymorphicDatabaseInvoker[] Rows) : Module.LegacyDatabase
	{
		/// <summary>
		/// Looks up a non-public static method named Parser on T, binds it as the parser factory,
		/// and lets LegacyParser.ListAsync stream the query's rows through it. T must declare such
		/// a method, or the call throws when the delegate is made.
		/// </summary>
		private static IAsyncEnumerable<T> Select<T>(string Connection, DatabaseConnectionType Type, string Query, CancellationToken Token)
			=> LegacyParser.ListAsync(Connection, Type, typeof(T).GetMethod("Parser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<T, DataReaderParserContext>>(), Query, Token);

		/// <summary>
		/// The city source yields an empty sequence, so no city is ever available to the judges.
		/// The other four sources read the substitute tables built in the constructor.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (_, _, _) => AsyncEnumerable.Empty<Legacy.City>() },
				{ (Connection, Type, Token) => Select<Legacy.Gender>(Connection, Type, "SELECT * FROM GenderRows", Token) },
				{ (Connection, Type, Token) => Select<Legacy.ExpenseEntryTemplate>(Connection, Type, "SELECT * FROM TemplateRows", Token) },
				{ (Connection, Type, Token) => Select<Legacy.Judge>(Connection, Type, "SELECT * FROM JudgeRows", Token) },
				{ (Connection, Type, Token) => Select<Legacy.ExpenseEntry>(Connection, Type, """
					SELECT Id, ContactID, Custom_ExpenseEntry_VendorID, TemplateId, MatterId, InvoiceID, Authorized_By_User_ID, Paid_By_User_ID, IsDeleted, ReferenceCode, Subject,
						Date_Paid AS IsShortFormatDate, Date_Authorized AS IsShortFormatDate, Total_Override, Quantity, UnitPrice, IncludeInterest, Interest,
						Custom_ExpenseEntry_CheckNumber, Custom_ExpenseEntry_Method, Description
					FROM ExpenseRows
					""", Token) },
			};
			// Rows holds extra sources from the test. It is empty unless the constructor receives
			// some, as in the medical test.
			Sources.AddRange(Rows);
			// base.GetSources() appends the module's own readers after the test's sources.
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	public void Dispose()
	{
		Store.Dispose();
		// Pooled connections can keep the file open, so the pools are cleared before the file is
		// deleted.
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	[Fact]
	public async Task Extract_MatterNotes()
	{
		// Target_Database points at the file the constructor built, and the same setting is handed
		// to the Database instance as its Connection. The test table name list holds tblBloodTests
		// twice with a blank entry between them.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Target_TimeZone = new() { Enabled = true, Value = "UTC" },
			Include_CustomObjectDefinition_Name = new() { Enabled = true, Value = new() { Text = ["tblBloodTests", " ", "tblBloodTests"] } },
		});

		// The readers named above as unserved fail on the test's database.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException, new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// The matter's packet id, built from its table name and record id 7; the notes and the
		// judge link below are compared against it.
		var Matter = Frame.PrefixId(Module.Agents.MatterPacketNames.Table, "7");
		// Ordered by subject, so Call comes first and Void second.
		var Notes = (await Context.DbSet<NotePacket>().ToListAsync()).OrderBy(x => x.Final.Subject).ToList();
		// The row without an id is left out; a cancelled note is a deleted one; the day count is read as its date.
		Assert.Equal([("Call", PacketStatus.Normal, Matter), ("Void", PacketStatus.Deleted, Matter)], Notes.Select(x => (x.Final.Subject, x.Final.Status, x.Final.Parent.Id)));
		// Only the date part is compared; day count 81513 gives the date of note Call.
		Assert.Equal(new DateTime(2024, 3, 1), Notes[0].Final.Date?.Date);
		// Void's zero day count gives no date at all.
		Assert.Null(Notes[1].Final.Date);

		// Each note stands in its category.
		Assert.All(await Context.DbSet<NoteCategoryParticipatingEntityPacket>().ToListAsync(), x => Assert.Equal(Frame.PrefixId(Module.Agents.NoteCategoryPacketNames.Table, 3), x.Final.NoteCategory.Id));

		// The rows of each named test table (blank and repeated names dropped) are custom object instances.
		var Tests = (await Context.DbSet<CustomObjectInstancePacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		// Ordered by id, row 1 comes before row 2. Both instances point at a definition whose id
		// is the table name itself, and the two rows give exactly two instances.
		Assert.Equal([(Frame.PrefixId("tblBloodTests", "1"), "tblBloodTests"), (Frame.PrefixId("tblBloodTests", "2"), "tblBloodTests")], Tests.Select(x => (x.Id, x.Final.CustomObjectDefinition.Id)));
		// The instance keeps its source row as content, so row 2's Result value appears in it.
		Assert.Contains("Positive", Tests[1].Source.Content);

		// The matters from their own query (the row without a record id is left out), with their
		// settlement amounts and calendars (a blank calendar gives no value).
		Assert.Equal([("7", "Lee v. Ray", PacketStatus.Active), ("8", "Old claim", PacketStatus.Closed)],
			(await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Final.ReferenceCode, x.Final.Description, x.Final.Status)).Order());
		// Ids are comma-separated: the record id is the second part of the parent id, and the
		// field name is the last part of the definition id. Matter 8's settlement amount of 0
		// still gives a value. In this data, status 0 comes out Active and 1 comes out Closed.
		Assert.Equal(["7 CaL Civil list", "7 Settlement_Amount 25000", "8 Settlement_Amount 0"], (await Context.DbSet<CustomFieldValuePacket>().ToListAsync())
			.Where(x => x.Final.CustomFieldDefinition.Id.EndsWith(",CaL") || x.Final.CustomFieldDefinition.Id.EndsWith(",Settlement_Amount"))
			.Select(x => $"{x.Final.Parent.Id.Split(',')[1]} {x.Final.CustomFieldDefinition.Id.Split(',')[^1]} {x.Final.Value}").Order());

		// The judges (one on the first matter), the genders as presets of the matters' gender fields
		// (each matter's value by its reference code), and the expense templates beside the fixed lien
		// one.
		Assert.Equal(["41 Ada Cole", "42 Ben Dunn"], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => $"{x.Id.Split(',')[^1]} {x.Final.FullName}").Order());
		// Matter 7's FK_JudgeID of 41 makes judge 41 a participant of it; only that link is
		// checked.
		Assert.Contains((await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()), x => x.Final.Matter.Id == Matter && x.Final.Participant.Id.EndsWith(",41"));
		// Keeps only presets whose id starts with GenderCustomFields.
		var Presets = (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Where(x => x.Id.StartsWith("GenderCustomFields,")).ToList();
		// There are eight presets but only two distinct code and subject pairs below, so each of
		// the two genders is repeated across several gender fields.
		Assert.Equal(8, Presets.Count);
		Assert.Equal(["F Female", "M Male"], Presets.Select(x => $"{x.Final.ReferenceCode} {x.Final.Subject}").Distinct().Order());
		// Matter 7's F and matter 8's M resolve through the genders' reference codes to presets
		// ending in 1 and 2, the genders' ids.
		Assert.Equal(["7 GenderCustomFields,mm_mat_Matter,Gender,1", "8 GenderCustomFields,mm_mat_Matter,Gender,2"],
			(await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => x.Final.CustomFieldDefinition.Id.Contains("Gender")).Select(x => $"{x.Final.Parent.Id.Split(',')[1]} {x.Final.Value}").Order());
		// Templates 11 and 12 come from TemplateRows. The lien template's last id part and subject
		// are both Category (Lien).
		Assert.Equal(["11 Filing", "12 Records", "Category (Lien) Category (Lien)"], (await Context.DbSet<ExpenseActivityTemplatePacket>().ToListAsync()).Select(x => $"{x.Id.Split(',')[^1]} {x.Final.Subject}").Order());

		// The expense entries under their matters, dated by the paid date (the first of the two
		// columns the query names IsShortFormatDate); the second is deleted.
		Assert.Equal(["31 7 Filing fee 2024-03-01 100 False", "32 8 Copies 2024-03-02 12.5 True"], (await Context.DbSet<ExpenseActivityPacket>().ToListAsync())
			.Select(x => $"{x.Id.Split(',')[1]} {x.Final.Parent.Id.Split(',')[1]} {x.Final.Subject} {x.Final.Date:yyyy-MM-dd} {x.Final.Total.Override:0.##} {x.Final.Status == PacketStatus.Deleted}").Order());
	}

	/// <summary>
	/// With no test table named, none is read; a medical record with only its first patient and
	/// first provider hangs the patient's and the provider's notes on those two.
	/// </summary>
	[Fact]
	public async Task Extract_NoTestTableNamed_MedicalNotesOnTheFirstPatientAndProvider()
	{
		// Unlike the first test, no custom object definition name is set.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Target_TimeZone = new() { Enabled = true, Value = "UTC" },
		});
		// Patient 41 and provider 42 are the two judges from JudgeRows, so both exist as contacts.
		// Every second slot and the doctor are null, and Raw_Content is empty.
		var Medical = new Legacy.MatterParticipatingContactMedical
		{
			Id = 61, MatterId = "7", Patient_Id_1 = 41, Patient_Id_2 = null, Provider_Id_1 = 42, Provider_Id_2 = null, Doctor_Id = null,
			Patient_Note = "No allergies", Provider_Note = "Records sent", Raw_Content = System.Collections.Immutable.ImmutableDictionary<string, object>.Empty,
		};

		// The single medical record is the only entry in the Database's Rows, so it sits among the
		// sources ahead of the module's readers.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException,
			new Database(new FuncPolymorphicDatabaseInvoker<Legacy.MatterParticipatingContactMedical> { Delegate = (_, _, _) => new[] { Medical }.ToAsyncEnumerable() }) { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// No custom object instance is made, although tblBloodTests is still in the file.
		Assert.Empty(await Context.DbSet<CustomObjectInstancePacket>().ToListAsync());
		// Filtering on a contact parent keeps out the matter notes from tblMatterNotes. The last
		// id part is the contact's own id.
		Assert.Equal([("41", "No allergies"), ("42", "Records sent")], (await Context.DbSet<NotePacket>().ToListAsync()).Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket)
			.Select(x => (x.Final.Parent.Id.Split(',')[^1], x.Final.Description.Text)).Order());
	}
}
