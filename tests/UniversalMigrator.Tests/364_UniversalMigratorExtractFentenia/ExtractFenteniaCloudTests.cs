using System.Data;
using System.Reflection;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Legacy = UniversalMigrator.Extract.FenteniaCloud.Legacy;
using static UniversalMigrator.Extract.FenteniaCloud.Legacy.__DataReaderExtensions;
using Module = UniversalMigrator.Extract.FenteniaCloud;

namespace UniversalMigrator.Tests.Extract.FenteniaCloud;

/// <summary>
/// The Fentenia cloud extractor, as its engine joins its agents with every include on, over a SQLite
/// database holding the matter, invoice and ledger tables that its records read. The note, stage,
/// participant, participant role, office and time activity queries are SQL Server's and the calendar
/// query PostgreSQL's, so their parsers read SQLite tables under those queries' own column names (the
/// time activity query's first result). Those rows give no stages or roles (every row is a separator,
/// a role id a number), no participants or time activities (their queries select no id) and no
/// offices (the id is a number); no agent reads calendar entries. Rows are handed in place of the
/// readers that cannot run here: time activity templates name SQL Server's three-part table names;
/// contacts, document categories, practice areas, tasks, phone calls and their
/// contacts, expenses and their templates read view, column or query texts from tables not in this
/// repository (`TextTables.cs`, `Resources.cs`). The exported note and phone CSV files have their file names
/// and separators in `Resources.cs`: their rows are handed in place of the files, and the note and
/// call files that they name lie under the content root.
/// </summary>
public sealed class ExtractFenteniaCloudTests : IDisposable
{
	private static Guid G(int Value) => Guid.Parse($"00000000-0000-0000-0000-{Value:D12}");

	// Matters, stages, offices, users, practice areas, contacts (each with its shared item), invoices.
	private static readonly Guid M1 = G(101), M2 = G(102), S1 = G(201), S2 = G(202), O1 = G(301), O2 = G(302), U1 = G(401), U2 = G(402),
		P1 = G(501), P2 = G(502), C1 = G(601), C2 = G(602), C3 = G(603), Sh1 = G(611), Sh2 = G(612), I1 = G(701), I2 = G(702),
		E1 = G(901), E2 = G(902), T1 = G(1001), T2 = G(1002), Ph1 = G(1101), Ph2 = G(1102);

	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"fentenia-cloud-{Guid.NewGuid():N}.sqlite");
	private readonly string Root = Directory.CreateTempSubdirectory("fentenia-root-").FullName;

	public ExtractFenteniaCloudTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = $"""
			CREATE TABLE MATTER (M_UNIQNUM, M_BYOURREF, M_THEIRREF, M_OPENED, M_INITIALS, M_FILENUMBER, M_NAME, M_DESCRIPTION, M_SUMMARY,
				M_CLOSED, M_FOLDER, M_WORKINPROGRESS, M_MS_UNIQNUM, M_P_UNIQNUM, M_OFFICE, M_USER_RESPONSIBLE);
			INSERT INTO MATTER VALUES
				('{M1}', 'C-7', 'C-7', '2023-01-02 00:00:00', NULL, 'Smith v Jones', 'Smith against Jones', 'Custody dispute', 'Family court', '2023-06-01 00:00:00', '', 1, '{S1}', '{P1}', '{O1}', '{U1}'),
				('{M2}', 'C-8', 'M-2', '2023-02-02 00:00:00', NULL, 'Acme lease', 'Acme lease', 'Lease', '', NULL, '', 1, '{S2}', '{P2}', '{O2}', '{U2}');
			CREATE TABLE INVOICE (I_UNIQNUM, I_INVOICENO, I_RECDATE, I_INITIALS, I_PRO_UNIQNUM, I_MAT_UNIQNUM, I_TYPE, I_BYOURREF, I_DESCRIPTION, I_TOTAL, I_DUEDATE, I_DATE, I_ISDRAFT);
			INSERT INTO INVOICE VALUES
				('{I1}', 'INV-1', '2023-03-01 00:00:00', NULL, '{C1}', '{M1}', 'F', 'C-7', 'Custody work', 150.5, '2023-04-01 00:00:00', '2023-03-01 00:00:00', 0),
				('{I2}', 'INV-2', '2023-03-02 00:00:00', NULL, '{C2}', '{M2}', 'F', 'C-8', 'Lease work', 80, NULL, '2023-03-02 00:00:00', 0);
			CREATE TABLE LEDGER (L_UNIQNUM, L_DATESTR, L_DATE, L_INITIALS, L_INV_UNIQNUM, L_MAT_UNIQNUM, L_AMOUNT, L_FEE);
			INSERT INTO LEDGER VALUES
				('{G(1201)}', '2023-03-05', '2023-03-05 00:00:00', NULL, '{I1}', '{M1}', 10.5, 140),
				('{G(1202)}', '2023-03-06', '2023-03-06 00:00:00', NULL, '{I2}', '{M2}', 0, 80);
			CREATE TABLE card_note (Id, DisplayName, DisplayText, DisplayDate, Created_At_Utc, Updated_At_Utc, Created_By, Updated_By, Contact_ProxyIdentifier, Matter_ProxyIdentifier, Object_ProxyIdentifier, RelatedObjectType);
			INSERT INTO card_note VALUES
				('{G(1501)}', 'Called Ann', '', '2023-01-05 09:00:00', NULL, NULL, NULL, NULL, '{C1}', NULL, NULL, ''),
				('{G(1502)}', 'Lease signed', '', '2023-01-05 09:00:00', NULL, NULL, NULL, NULL, NULL, '{M2}', NULL, '');
			CREATE TABLE card_ctlstages (Id, Ordinal, DisplayName, DisplayText, IsSeparator);
			INSERT INTO card_ctlstages VALUES ('{S1}', '{S1}', 'Closed', '', 1), ('{S2}', '{S2}', 'Open', '', 1);
			CREATE TABLE contact_role (Id, Ordinal, DisplayName, DisplayText, IsSeparator);
			INSERT INTO contact_role VALUES ('1', 1, 'Client', 'Client', 1), ('2', 2, 'Opposing Party', 'Opposing party', 1);
			CREATE TABLE case_contact (Contact_ProxyId, "В Matter_ProxyIdentifier", ParticipantRole_CustomType, PrimaryClient);
			INSERT INTO case_contact VALUES
				('{C1}', '3203E901-00CB-4A77-8A90-2E5747F9BADD', '239b6111-bace-55f5-86e5-d926ff9e9554', '1'),
				('{C2}', '3203E901-00CB-4A77-8A90-2E5747F9BADD', '30ddaf9a-e92a-507f-a565-0eb09b7cdfcc', '0');
			CREATE TABLE card_offices (DisplayOrder, IsDisplayValue, ActiveStatus, Code, DisplayName, DisplayText, Description, OfficeIdentifier);
			INSERT INTO card_offices VALUES (1, 1, 0, 1, 'MAIN', 'MAIN', 'Main office', '1'), (1, 1, 0, 2, 'NTH', 'NTH', 'North office', '2');
			CREATE TABLE TimeActivity (OutLawUserIdentifier, ResponsibleLawyerId, AssistantId, MatterIdentifier, BillIdentifier, TimeActivityInHundredthsOfAnHour,
				TimeActivityInHundredthsOfAnHourRounded, ValueMinutes, ValueExact, ValueConvenienceCharge, FinalBillSequence, CreatedByOutLawUserIdentifier, CreatedDate,
				MarkedForDeleteByOutLawUserIdentifier, MarkedForDeleteDate, UnMarkedForDeleteByOutLawUserIdentifier, UnMarkedForDeleteDate, DeleteByOutLawUserIdentifier,
				DeleteDate, BillingStaffCompensationId, LastModifiedByOutLawUserIdentifier, LastModified, CheckedToFinalBillingSequence, OriginalDateCreated, DisplayTime,
				InReview, InReviewChangedDate, ReviewByAssistantIdentifier, InReviewChangedByOutLawUserIdentifier, ReviewedDate, ReviewedByOutLawUserIdentifier,
				ReviewedByAssistantIdentifier, OffsetTimeUtc, BillingExportedDate, TotalAmountCharged, BillIdentifierForLastSnapshot, EventPerformed, Description,
				ArchivableItemBase, UserBillingRateIdentifier, Reviewed, BilledLinkInvalid, MatterStageIdentifier, MatterTypeTerminologyIdentifier, AllocationDispute,
				DisputeReason, AllocationApprovalDate, AccrualImmaterial, DisputedDate, DisputedByOutLawUserIdentifier, OriginalBillIdentifier, SnapShotImmaterial,
				DisputedReason, UsageSourceIdentifier, ExtendedHoursClassifier);
			INSERT INTO TimeActivity (OutLawUserIdentifier, MatterIdentifier, BillIdentifier, ValueMinutes, ValueExact, CreatedByOutLawUserIdentifier, CreatedDate,
					LastModifiedByOutLawUserIdentifier, LastModified, DisplayTime, TotalAmountCharged, Description, UserBillingRateIdentifier) VALUES
				('{U1}', '{M1}', '{G(799)}', '00:30:00', '00:30:00', '{U1}', '2023-01-05 09:00:00', '{U1}', '2023-01-05 09:00:00', '2023-01-05 09:00:00', 140, 'Drafting', '{T1}'),
				('{U2}', '{M2}', '{G(798)}', '01:00:00', '01:00:00', '{U2}', '2023-01-05 09:00:00', '{U2}', '2023-01-05 09:00:00', '2023-01-05 09:00:00', 160, 'Review', '{T2}');
			CREATE TABLE calendar (id, shared_item_id, participating_users, matter_id, location, description, all_day, date_from_local, date_till_local,
				created_by, updated_by, display_text, created_at_utc, updated_at_utc);
			INSERT INTO calendar VALUES
				('{G(2001)}', '{Sh1}', 'ann|bob', '{M1}', 'Court 2', 'Hearing', 0, '2023-05-02 10:00:00', '2023-05-02 11:00:00', '{U1}', '{U2}', 'Smith v Jones', '2023-01-05 09:00:00', '2023-01-06 09:00:00'),
				('{G(2002)}', '{Sh2}', '', NULL, '', 'Lease review', 1, '2023-05-03 00:00:00', NULL, '{U2}', NULL, NULL, '2023-01-05 09:00:00', '2023-01-05 09:00:00');
			""";
		Command.ExecuteNonQuery();
		// The exported note of the first note and the exported text of the first call.
		Directory.CreateDirectory(Path.Combine(Root, "notes"));
		File.WriteAllText(Path.Combine(Root, "notes", $"{G(1501)}.csv"), "Ann called about the hearing");
		File.WriteAllText(Path.Combine(Root, "notes", $"{Ph1}.csv"), "Hearing moved to May");
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		Directory.Delete(Root, true);
	}

	/// <summary>
	/// The rows of the exported note and phone lists, in place of those files: each names its note's
	/// file below two leading folders that the agents drop. The second call's row names a file that
	/// is not there.
	/// </summary>
	private sealed class NoteRows : Legacy.NoteCsvQuery
	{
		protected override IAsyncEnumerable<Legacy.NoteCsv> GetValuesAsync(CancellationToken Token)
			=> new Legacy.NoteCsv[] { new() { Path = $"export/data/notes/{G(1501)}.csv", Name = "Called Ann", MatterId = "" } }.ToAsyncEnumerable();
	}

	private sealed class PhoneRows : Legacy.PhoneCsvQuery
	{
		protected override IAsyncEnumerable<Legacy.PhoneCsv> GetValuesAsync(CancellationToken Token)
			=> new Legacy.PhoneCsv[] { new() { Path = $"export/data/notes/{Ph1}.csv", Direction = "1", MatterId = "C-7" }, new() { Path = $"export/data/notes/{Ph2}.csv", Direction = "2", MatterId = "C-8" } }.ToAsyncEnumerable();
	}

	private static readonly DateTime At = new(2023, 1, 5, 9, 0, 0, DateTimeKind.Utc);

	private static PolymorphicDatabaseInvokerFunc<T> Rows<T>(params T[] Items) => (ConnectionString, ConnectionType, Token) => Items.ToAsyncEnumerable();

	// The record's own parser over the test's query, with the filters its own ListAsync applies.
	private static PolymorphicDatabaseInvokerFunc<T> Parsed<T>(string Query, Func<IAsyncEnumerable<T>, IAsyncEnumerable<T>>? Filters = null) => (ConnectionString, ConnectionType, Token) => (Filters ?? (x => x))(LegacyParser.ListAsync(ConnectionString, ConnectionType,
		typeof(T).GetMethod("Parser", BindingFlags.NonPublic | BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<T, DataReaderParserContext>>(), Query, Token));

	/// <summary>
	/// The legacy database with rows in place of the readers that cannot run on SQLite.
	/// </summary>
	private sealed class Database : Legacy.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				Parsed<Legacy.MatterStage>("SELECT * FROM card_ctlstages", x => x.WhereIsNotDefault().WhereIsNotSeparator()),
				Parsed<Legacy.MatterParticipatingContact>("SELECT * FROM case_contact", x => x.WhereIsNotDefault()),
				Parsed<Legacy.MatterParticipatingContactRole>("SELECT * FROM contact_role", x => x.WhereIsNotDefault().WhereIsNotSeparator()),
				// C1 and C3 are two entries of one shared contact, the newer one giving the name.
				Rows(
					Contact(C1, Sh1, false, "", "Ann", "Smith", "555-0101", "ann@smith.test", At.AddDays(1)),
					Contact(C3, Sh1, false, "", "Anne", "Smith", "", "anne@smith.test", At),
					Contact(C2, Sh2, true, "Acme Ltd", "", "", "555-0202", "", At)),
				Parsed<Legacy.Office>("SELECT * FROM card_offices", x => x.WhereIsNotDefault()),
				Rows(
					new Legacy.PracticeArea { Id = P1, DisplayName = "Family", DisplayText = "Family", IsSeparator = false, DisplayOrder = 1, Created_At_Utc = At, Updated_At_Utc = At, Created_By = null, Updated_By = null },
					new Legacy.PracticeArea { Id = P2, DisplayName = "Property", DisplayText = "Property", IsSeparator = false, DisplayOrder = 2, Created_At_Utc = At, Updated_At_Utc = At, Created_By = null, Updated_By = null }),
				Rows(
					new Legacy.DocumentCategory { Id = G(1401), DisplayName = "Letters", DisplayText = "Letters", IsSeparator = false, DisplayOrder = 1, Created_At_Utc = At, Updated_At_Utc = At, Created_By = null, Updated_By = null },
					new Legacy.DocumentCategory { Id = G(1402), DisplayName = "Forms", DisplayText = "Forms", IsSeparator = false, DisplayOrder = 2, Created_At_Utc = At, Updated_At_Utc = At, Created_By = null, Updated_By = null }),
				Parsed<Legacy.Note>("SELECT * FROM card_note", x => x.WhereIsNotDefault()),
				Rows(
					new Legacy.TaskEntry { Id = G(1601), DisplayName = "File papers", DisplayText = "", MatterId = M1, Priority = Legacy.TaskEntryPriority.High, Due_At = At.AddDays(7), Created_At_Utc = At, Updated_At_Utc = At, Created_By = U1, Updated_By = U1 },
					new Legacy.TaskEntry { Id = G(1602), DisplayName = "Send lease", DisplayText = "", MatterId = M2, Completed = true, Completed_At = At.AddDays(1), Created_At_Utc = At, Updated_At_Utc = At, Created_By = U2, Updated_By = U2 }),
				Rows(
					new Legacy.PhoneCommunication { Id = Ph1, DisplayName = "Call", DisplayText = "", UserId = U1, MatterId = M1, ContactName = "Ann Smith", ContactPhone = "555-0101", Description = "Asked about dates", Duration = TimeSpan.FromMinutes(5), Direction = 1, DisplayDate = At, Created_At_Utc = At, Updated_At_Utc = At, Created_By = null, Updated_By = null },
					new Legacy.PhoneCommunication { Id = Ph2, DisplayName = "Call", DisplayText = "", UserId = U2, MatterId = M2, ContactName = "Acme", ContactPhone = "555-0202", Description = "Called back", Duration = TimeSpan.FromMinutes(3), Direction = 2, DisplayDate = At, Created_At_Utc = At, Updated_At_Utc = At, Created_By = null, Updated_By = null }),
				Rows(
					new Legacy.PhoneCommunicationParticipatingContact { Id = G(1701), PhoneCommunicationId = Ph1, ContactId = C1, DisplayName = "", DisplayText = "", Created_At_Utc = At, Updated_At_Utc = At, Created_By = null, Updated_By = null },
					new Legacy.PhoneCommunicationParticipatingContact { Id = G(1702), PhoneCommunicationId = Ph2, ContactId = C2, DisplayName = "", DisplayText = "", Created_At_Utc = At, Updated_At_Utc = At, Created_By = null, Updated_By = null }),
				Rows(
					new Legacy.ExpenseActivityTemplate { Id = E1, DisplayName = "Copying", DisplayText = "Copying", IsSeparator = false, ReferenceCode = "CP", Value = 0.1m, Created_At_Utc = At, Updated_At_Utc = At, Created_By = null, Updated_By = null },
					new Legacy.ExpenseActivityTemplate { Id = E2, DisplayName = "Postage", DisplayText = "Postage", IsSeparator = false, ReferenceCode = "PO", Value = 1m, Created_At_Utc = At, Updated_At_Utc = At, Created_By = null, Updated_By = null }),
				Rows(
					new Legacy.ExpenseActivity { Id = G(1801), DisplayName = "", DisplayText = "", MatterId = M1, InvoiceId = I1, UserId = U1, ExpenseActivityTemplateId = E1, Quantity = 105, TotalAmount = 10.5m, DisplayDate = At, Description = "Copies", Created_At_Utc = At, Updated_At_Utc = At, Created_By = null, Updated_By = null },
					new Legacy.ExpenseActivity { Id = G(1802), DisplayName = "", DisplayText = "", MatterId = M2, InvoiceId = null, UserId = U2, ExpenseActivityTemplateId = E2, Quantity = 2, TotalAmount = 2m, DisplayDate = At, Description = "Stamps", Created_At_Utc = At, Updated_At_Utc = At, Created_By = null, Updated_By = null }),
				Rows(
					new Legacy.TimeActivityTemplate { Id = T1, DisplayName = "Senior", DisplayText = "Senior", IsSeparator = false, Value = 280, Description = "Senior rate", Created_At_Utc = At, Updated_At_Utc = At, Created_By = null, Updated_By = null },
					new Legacy.TimeActivityTemplate { Id = T2, DisplayName = "Junior", DisplayText = "Junior", IsSeparator = false, Value = 160, Description = "Junior rate", Created_At_Utc = At, Updated_At_Utc = At, Created_By = null, Updated_By = null }),
				Parsed<Legacy.TimeActivity>("SELECT * FROM TimeActivity", x => x.WhereIsNotDefault()),
				Parsed<Legacy.CalendarEntryOutlookItem>("SELECT * FROM calendar"),
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}

		private static Legacy.ContactOutlookItem Contact(Guid Id, Guid Shared, bool IsCompany, string Company, string First, string Last, string Phone, string Email, DateTime Updated) => new()
		{
			Id = Id, SharedItemId = Shared, IsCompany = IsCompany, Company = Company, FirstName = First, MiddleName = "", LastName = Last, PrimaryPhone = Phone, PrimaryFax = "",
			Email1 = Email, Email2 = "", Email3 = "", Address = "", DisplayNumber = "", DisplayName = $"{First} {Last}{Company}".Trim(), DisplayText = "",
			Created_At_Utc = At, Updated_At_Utc = Updated, Created_By = null, Updated_By = null,
		};
	}

	[Fact]
	public async Task Extract_MattersContactsActivitiesAndInvoices()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Target_TimeZone = new() { Enabled = true, Value = "UTC" },
			Include_DocumentContent_RootPath = new() { Enabled = true, Value = Root },
		});
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database }, new NoteRows { Source = null! }, new PhoneRows { Source = null! });

		using var Context = Store.Connect();
		async Task<List<Frame<T>>> All<T>() where T : Packet, new() => (await Context.DbSet<T>().ToListAsync()).OrderBy(x => x.Id).ToList();
		string Id(Guid Value) => $"{Value}";

		// Equal client and matter codes give the display number once, else both; with no stage and
		// no participant read, no matter is archived by its stage or has a client contact.
		Assert.Equal([(Id(M1), "C-7", "Smith v Jones", PacketStatus.Default, "", Id(S1), Id(P1)), (Id(M2), "C-8-M-2", "Acme lease", PacketStatus.Default, "", Id(S2), Id(P2))],
			(await All<MatterPacket>()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject, x.Final.Status, x.Final.ClientContact.Id, x.Final.MatterStage.Id, x.Final.PracticeArea.Id)));
		Assert.Equal(["Family court", "Custody dispute"], (await All<MatterPacket>())[0].Final.Description.ReplaceLineEndings("\n").Split('\n'));
		Assert.Empty(await All<MatterStagePacket>());
		Assert.Equal(["Family", "Property"], (await All<PracticeAreaPacket>()).Select(x => x.Final.Subject));
		Assert.Equal(["Letters", "Forms"], (await All<DocumentCategoryPacket>()).Select(x => x.Final.Subject));
		// No office is stored (its id is a number, no Guid), so each matter's office link names none.
		Assert.Empty(await All<OfficePacket>());
		Assert.Equal([(Id(M1), Id(O1)), (Id(M2), Id(O2))], (await All<OfficeParticipatingEntityPacket>()).Select(x => (x.Final.Participant.Id, x.Final.Office.Id[^36..])));

		// The two entries of one shared contact make one contact, named by the newer entry, with the
		// e-mail addresses of both.
		Assert.Equal([(Id(Sh1), "Ann Smith"), (Id(Sh2), "Acme Ltd")], (await All<ContactPacket>()).Select(x => (x.Id, x.Final.FullName)));
		Assert.Equal([(Id(Sh1), "ann@smith.test"), (Id(Sh1), "anne@smith.test")], (await All<EmailAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.Value)));
		Assert.Equal([(Id(Sh1), "555-0101"), (Id(Sh2), "555-0202")], (await All<PhoneAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber)));

		// Each matter names its responsible attorney, its only participant.
		Assert.Equal([(Id(M1), Id(U1), CustomFieldDefinitionPacketNames.ResponsibleAttorney), (Id(M2), Id(U2), CustomFieldDefinitionPacketNames.ResponsibleAttorney)],
			(await All<MatterParticipatingEntityPacket>()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)).Order());

		// A contact's note hangs on its shared contact, a matter's on the matter; a note with an
		// exported file takes its text from it.
		Assert.Equal([(Id(Sh1), "Ann called about the hearing", PacketStatus.Unloaded), (Id(M2), "Lease signed", PacketStatus.Maintained)],
			(await All<NotePacket>()).Select(x => (x.Final.Parent.Id, x.Final.Description.Text, x.Final.Status)));
		Assert.Equal([(Id(G(1601)), "File papers", Id(M1), Id(U1)), (Id(G(1602)), "Send lease", Id(M2), Id(U2))],
			(await All<TaskEntryPacket>()).Select(x => (x.Id, x.Final.Subject, Context.DbSet<TaskEntryRelatedEntityPacket>().Single(y => y.Id == x.Id).Final.RelatedTo.Id, Context.DbSet<TaskEntryAssignedToEntityPacket>().Single(y => y.Id == x.Id).Final.AssignedTo.Id)));

		// A call's user is its primary attorney and its contacts the client; direction 2 swaps them.
		// A call whose exported file is there takes its text; the other keeps its own with a warning.
		Assert.Equal([(Id(Ph1), "Hearing moved to May", PacketStatus.Normal), (Id(Ph2), "Called back", PacketStatus.WarningContent)],
			(await All<CommunicationPacket>()).Select(x => (x.Id, x.Final.Body.Text, x.Final.Status)));
		Assert.Equal([(Id(Ph1), Id(M1)), (Id(Ph2), Id(M2))], (await All<CommunicationRelatedEntityPacket>()).Select(x => (x.Final.Communication.Id, x.Final.RelatedTo.Id)));
		Assert.Equal([(Id(Ph1), Id(U1), CommunicationParticipatingPacketRole.PrimaryAttorney), (Id(Ph1), Id(Sh1), CommunicationParticipatingPacketRole.Client),
				(Id(Ph2), Id(U2), CommunicationParticipatingPacketRole.Client), (Id(Ph2), Id(Sh2), CommunicationParticipatingPacketRole.PrimaryAttorney)],
			(await All<CommunicationParticipatingEntityPacket>()).Select(x => (x.Final.Communication.Id, x.Final.Participant.Id, x.Final.Role)).Order());

		// No time activity is read (its query selects no id). Expenses name their matter, template and
		// invoice; an expense's rate is its share per unit of the total, with a count of one.
		Assert.Empty(await All<TimeActivityPacket>());
		Assert.Equal([("CP", 0.1m), ("PO", 1m)], (await All<ExpenseActivityTemplatePacket>()).Select(x => (x.Final.ReferenceCode, x.Final.Unit.Rate)));
		Assert.Equal([(Id(G(1801)), Id(M1), Id(E1), Id(I1), 0.1m, 1m), (Id(G(1802)), Id(M2), Id(E2), "", 1m, 1m)],
			(await All<ExpenseActivityPacket>()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.ExpenseActivityTemplate.Id, x.Final.ArInvoice.Id, x.Final.Unit.Rate, x.Final.Unit.Count)));

		// Invoices relate to their matters; each ledger row is a payment allocated to its invoice.
		Assert.Equal([(Id(I1), "INV-1", 150.5m, Id(M1)), (Id(I2), "INV-2", 80m, Id(M2))],
			(await All<ArInvoicePacket>()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Total.Override, Context.DbSet<ArInvoiceRelatedEntityPacket>().Single(y => y.Id == x.Id).Final.RelatedTo.Id)));
		Assert.Equal([(Id(G(1201)), 150.5m), (Id(G(1202)), 80m)], (await All<ArPaymentPacket>()).Select(x => (x.Id, x.Final.Amount)));
		Assert.Equal([(Id(G(1201)), Id(I1)), (Id(G(1202)), Id(I2))], (await All<ArPaymentAllocationPacket>()).Select(x => (x.Final.ArInvoicePayment.Id, x.Final.ArInvoice.Id)));

		// No agent reads calendar entries: their reader, over rows of its query's own columns, gives
		// each its id, matter, office contact name, times and users.
		Assert.Equal([(G(2001), (Guid?)M1, (string?)"Smith v Jones", At, (Guid?)U1, (Guid?)U2), (G(2002), null, null, At, U2, null)],
			(await new Database { Connection = Options.Target_Database }.ListAsync<Legacy.CalendarEntryOutlookItem>().ToListAsync()).Select(x => (x.Id, x.MatterId, (string?)x.DisplayText, x.Created_At_Utc, x.Created_By, x.Updated_By)));
	}
}
