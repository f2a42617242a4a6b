using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Legacy = UniversalMigrator.Extract.ProTempus.Legacy;
using Module = UniversalMigrator.Extract.ProTempus;

namespace UniversalMigrator.Tests.Extract.ProTempus;

/// <summary>
/// The ProTempus extractor with every include on, against a SQLite database holding the tables whose
/// queries are in this repository (users, contacts, their data items, expenses, invoices and the
/// calendar and time entries) and a contact's document folder. Rows are handed in place of the
/// matter, participant, note, payment and practice area readers, whose queries are in a text table
/// that is not in this repository; the field names that split data items into e-mail addresses and
/// custom fields are in that table too, so the rows carry those names as the table gives them. The
/// e-mail reader (LTEmail) is read by no agent.
/// </summary>
public sealed class ExtractProTempusTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"protempus-{Guid.NewGuid():N}.sqlite");
	private readonly string Documents = Directory.CreateTempSubdirectory("protempus-docs-").FullName;

	public ExtractProTempusTests()
	{
		Directory.CreateDirectory(Path.Combine(Documents, "Leases"));
		File.WriteAllText(Path.Combine(Documents, "Leases", "lease.txt"), "lease");
		File.WriteAllText(Path.Combine(Documents, "will.txt"), "will");
		File.WriteAllText(Path.Combine(Documents, Module.Agents.TmpStrings.ContactNotePath), @"{\rtf1 Folder note}");
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = $"""
			CREATE TABLE Users (u_id, u_status, u_username, u_password, u_name, u_inits, u_title, u_email);
			INSERT INTO Users VALUES (1, '{Module.Agents.Symbols.ActiveAttorEmployeePostfix}', 'ann', '', 'Ann Lee', 'AL', 'Partner', 'ann@firm.test'), (2, 'X', 'bob', '', 'Bob Ray', 'BR', '', '');
			CREATE TABLE P_Consultants (P_V_Internal_Key, P_V_Consultant_Type, P_V_Prefix, P_V_Firstname, P_V_Middlename, P_V_Lastname, P_V_Corporate_Key, P_V_Addr_Primary,
				P_V_Addr_Line1_Home, P_V_Addr_City_Home, P_V_Addr_State_Home, P_V_Addr_Zip_Home, P_V_Addr_Line1_Other, P_V_Addr_City_Other, P_V_Addr_State_Other, P_V_Addr_Zip_Other,
				P_V_Phone_Home, P_V_Phone_Pager, P_V_Phone_Direct, P_V_Phone_Fax, P_V_Phone_Cell, P_V_Phone_Other, P_V_Phone_Other2, P_N_DOB,
				P_V_Custom1, P_V_Custom2, P_V_Custom3, P_V_Custom4, P_V_Document_Path, P_V_Consultant_Email, P_V_Url, P_V_Notes);
			INSERT INTO P_Consultants VALUES
				('C7', 'Client', 'Ms', 'Cy', '', 'Dow', 'C9', 1, '1 Main St', 'Austin', 'TX', '78701', '9 Work Rd', 'Dallas', 'TX', '75201',
					'555-0101', '', '555-0102', '', '555-0103', '', '', '1980-05-01', 'Gold', '', '', '', '{Documents}', 'cy@dow.test', 'dow.test', 'Likes mail'),
				('C9', 'Vendor', '', '', '', 'Dow Corp', '', 2, '', '', '', '', '5 Mill Ln', 'Waco', 'TX', '76701',
					'', '', '', '555-0109', '', '', '', '', '', '', '', '', '', '', '', '');
			CREATE TABLE LTCONTACT (ContactID, active);
			INSERT INTO LTCONTACT VALUES ('C7', 1), ('C9', 1), ('C8', 0);
			CREATE TABLE ltcontact_matters (ContactID, MatterID);
			INSERT INTO ltcontact_matters VALUES ('C7', 1), ('C9', 1), ('C8', 1);
			CREATE TABLE ltmatter (MatterID, Index_Number, deleted);
			INSERT INTO ltmatter VALUES (1, 'M-1', 0);
			CREATE TABLE ltcontact_data (ContactID, dataName, DataVal);
			INSERT INTO ltcontact_data VALUES
				('C7', 'work {Module.Resources.Protempus_Migration__Email}', 'cy@work.test'),
				('C9', 'home {Module.Resources.Protempus_Migration__Email}', 'info@dow.test'),
				('C7', '{Module.Resources.Protempus_Migration__AdditionalField__SpouseName}', 'Pat Dow'),
				('C7', 'Hobby', 'Golf'),
				('C8', 'Hobby', 'Chess');
			CREATE TABLE LTExpense (MatterID, ExpenseID, ContactID, [Comment], [Date], Amount, ExpenseAccount, CheckingAccount, CheckNum);
			INSERT INTO LTExpense VALUES (1, 40, 'C7', 'Filing fee', '2024-02-01', 25.5, '6000', 'Main', '101'), (1, 41, 'C9', 'Courier', '2024-02-02', 10, '6000', 'Main', '102');
			CREATE TABLE LTINV (InvoiceID, ReferenceCode, ContactID, InvoiceDate, InvoiceAmount, [Timestamp]);
			INSERT INTO LTINV VALUES (50, 1001, 'C7', '2024-03-01', 500, 1709251200), (51, 1002, 'C9', '2024-03-02', 80, 1709337600);
			CREATE TABLE ProToolsTimedata (Id, UserName, Originator_UserName, AssignedTo_UserName, TypeCode, ContactId, MatterId, ParentId, StatusCode, EventName, Priority,
				Date_From, Date_Till, ReminderDate, Subject, Description, TimeEntry_InvoiceNumber, TimeEntry_Duration, TimeEntry_Billable, TimeEntry_BillableTime, TimeEntry_HourlyRate,
				TimeEntry_BillableType, TimeEntry_BillableAmount, TimeEntry_PaidAmount, TimeEntry_PaidOffDate, TimeEntry_BillTo_ContactId, TimeEntry_A_Code, TimeEntry_L_Code,
				CustomField_Memo_1, CustomField_Memo_2, CustomField_Memo_3, CustomField_Memo_4, Created_By, Created_At, Updated_At);
			INSERT INTO ProToolsTimedata VALUES
				(60, '1', 'ann', 'bob', 'T', 'C7', 'PA1', 0, 'O', 'Hearing', 1, '2024-04-01 09:00:00', '2024-04-01 10:00:00', NULL, 'Court', '', 50, '01:30:00', 'Y', 1.5, 200, 'H', 300, 0, NULL, 'C7', '', '',
					'Room 4', '', '', '', 'ann', 1711962000, 1711965600),
				(61, '2', 'bob', '', 'T', 'C9', 'PA2', 0, 'O', 'Call', 1, '2024-04-02 00:00:00', '2024-04-02 00:00:00', NULL, 'Phone', '', 0, '00:30:00', 'N', 0.5, 100, 'H', 0, 0, NULL, 'C9', '', '',
					'', '', '', '', 'bob', 1712048400, 1712048400);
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

	/// <summary>
	/// The legacy database with rows in place of the queries that are not in this repository.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		private static IAsyncEnumerable<T> Rows<T>(params T[] Items) => Items.ToAsyncEnumerable();

		private static Legacy.Matter Matter(string Client, string Area, string Number, DateTime? Closed) => new()
		{
			ContactId = Client, PracticeAreaId = Area, Description1 = $"Case {Number}", Description2 = "", Originator = "ann", DisplayNumber = Number, Staff = "", Created_At = new(2024, 1, 1), Closed_At = Closed, Document_Path = "", Notes = "",
		};

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (_, _, _) => Rows(Matter("C7", "PA1", "M-1", null), Matter("C9", "PA2", "M-2", new(2024, 6, 1))) },
				{ (_, _, _) => Rows(new Legacy.MatterParticipatingContact { ClientId = "C7", PracticeAreaId = "PA1", ContactId = "C9", ContactRole = "Witness" },
					new Legacy.MatterParticipatingContact { ClientId = "C9", PracticeAreaId = "PA2", ContactId = "C7", ContactRole = "Opposing" }) },
				{ (_, _, _) => Rows(new Legacy.Note { Id = ("C7", 1), NoteDate = new(2024, 5, 1), Description = "Called", NoteType = "" }, new Legacy.Note { Id = ("C9", 2), NoteDate = null, Description = "Wrote", NoteType = "" }) },
				{ (_, _, _) => Rows(new Legacy.Payment { Id = (70, 1), InvoiceId = 50, PaymentAmount = 200 }, new Legacy.Payment { Id = (71, 1), InvoiceId = 50, PaymentAmount = 100 }) },
				{ (_, _, _) => Rows(new Legacy.PracticeArea { Id = "PA1", Description = "Family" }, new Legacy.PracticeArea { Id = "PA2", Description = "Probate" }) },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_EveryKind_FromTheDatabaseTheFolderAndTheRowsHandedIn()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];

		// Only the user whose status is the active symbol is active.
		Assert.Equal(["1 Ann Lee ann True", "2 Bob Ray bob False"], await Rows<UserPacket>(x => $"{x.Id} {x.Final.FullName} {x.Final.UserName} {x.Final.Status == PacketStatus.Active}"));

		// A contact with only a last name is an organization named by it (a person's full name is
		// the unknown-name text); its home and work addresses, numbers, e-mail and web addresses,
		// the company it works for (a blank company key makes no link), its notes field and the
		// RTF note in its document folder.
		Assert.Equal(["C7 Person Cy Dow Ms", $"C9 {ContactPacketKind.Corporation} {Module.Agents.TmpStrings.UnknownName} Dow Corp "],
			await Rows<ContactPacket>(x => $"{x.Id} {x.Final.Kind} {x.Final.FirstName} {(x.Final.Kind == ContactPacketKind.Person ? x.Final.LastName : x.Final.FullName)} {x.Final.Title}"));
		Assert.Equal(["C7,AddressHomeId C7 1 Main St Austin True", "C7,AddressWorkId C7 9 Work Rd Dallas False", "C9,AddressWorkId C9 5 Mill Ln Waco True"],
			await Rows<PostalAddressPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Street1} {x.Final.City} {x.Final.IsPrimary}"));
		Assert.Equal(["C7,PhoneCellId 555-0103", "C7,PhoneHomeId 555-0101", "C7,PhoneWorkId 555-0102", $"C9,PhoneFaxId 555-0109 {PhoneAddressPacketKind.Fax}"],
			await Rows<PhoneAddressPacket>(x => $"{x.Id} {x.Final.PhoneNumber}{(x.Final.Kind == PhoneAddressPacketKind.Fax ? $" {x.Final.Kind}" : "")}"));
		Assert.Equal(["C7 dow.test"], await Rows<WebAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"));
		Assert.Equal(["C7 C9 Employer C7 Employee"], await Rows<ContactRelatedEntityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Parent.Kind} {x.Final.Child.Id} {x.Final.Child.Kind}"));
		Assert.Equal(["C7 Called", "C7 Folder note", "C7 Likes mail", "C9 Wrote"], await Rows<NotePacket>(x => $"{x.Final.Parent.Id} {x.Final.Description.Text}"));

		// Data items of active contacts on undeleted matters: a name holding the e-mail marker makes
		// an address located by the name, any other a custom field value (an unknown name under the
		// originator's definition); the inactive contact's item gives nothing.
		Assert.Equal(["C7 cy@dow.test", "C7 cy@work.test Work", "C9 info@dow.test Home"],
			await Rows<EmailAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}{(x.Id == x.Final.Parent.Id ? "" : $" {(x.Final.Location == AddressPacketLocation.Work ? "Work" : "Home")}")}"));
		var Contact = MigrationDbContextTables.ContactPacket;
		Assert.Equal(["60 mm_cal_CalendarEntry,Legacy Source 'Calendar Entry': memo 1 Room 4", $"C7 {Contact},Birth_Date 1980-05-01", $"C7 {Contact},Legacy Source 'Contact': custom 1 Gold",
			$"C7 {Contact},{Module.Resources.Protempus_Migration__Originator} Golf", $"C7 {Contact},{CustomFieldDefinitionPacketNames.Spouse_Name} Pat Dow"],
			await Rows<CustomFieldValuePacket>(x => $"{x.Final.Parent.Id} {x.Final.CustomFieldDefinition.Id} {x.Final.Value}"));
		Assert.Equal(13, (await Rows<CustomFieldDefinitionPacket>(x => x.Id)).Count);

		// Matters keyed by client and practice area, their participants, practice areas and notes.
		Assert.Equal(["C7,PA1 M-1 C7 open", "C9,PA2 M-2 C9 closed"], await Rows<MatterPacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.ClientContact.Id} {(x.Final.Date_Closed is null ? "open" : "closed")}"));
		Assert.Equal(["C7,PA1 C9 Witness", "C9,PA2 C7 Opposing"], await Rows<MatterParticipatingEntityPacket>(x => $"{x.Final.Matter.Id} {x.Final.Participant.Id} {x.Final.Participant.Role}"));
		Assert.Equal(["PA1 Family", "PA2 Probate"], await Rows<PracticeAreaPacket>(x => $"{x.Id} {x.Final.Description}"));

		// Calendar entries (equal start and end make an all-day one) with their users (the
		// originator and assignee resolved by login, a blank one dropped) and matters; their time
		// entries under the matter, the invoiced one on its invoice, with the assignee's user.
		Assert.Equal(["60 Hearing False 1", "61 Call True 2"], await Rows<CalendarEntryPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Kind == CalendarEntryPacketKind.AllDay} {x.Final.Created.By.Id}"));
		Assert.Equal(["60 1", "60 2", "61 2"], await Rows<CalendarEntryParticipatingEntityPacket>(x => $"{x.Final.CalendarEntry.Id} {x.Final.Participant.Id}"));
		Assert.Equal(["60 C7,PA1", "61 C9,PA2"], await Rows<CalendarEntryRelatedEntityPacket>(x => $"{x.Final.CalendarEntry.Id} {x.Final.RelatedTo.Id}"));
		Assert.Equal(["60 C7,PA1 2 50 01:30:00 True", "61 C9,PA2   00:30:00 False"],
			await Rows<TimeActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.User.Id} {x.Final.ArInvoice.Id} {x.Final.Duration} {x.Final.IsBillable}"));

		// Expenses under their contacts; invoices less their payments, linked to their contacts.
		Assert.Equal(["1,40 C7 Filing fee 25.5", "1,41 C9 Courier 10"], await Rows<ExpenseActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Description} {x.Final.Total.Override:0.##}"));
		Assert.Equal(["50 1001 200 500", "51 1002 80 80"], await Rows<ArInvoicePacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Outstanding.Override:0.##} {x.Final.Total.Override:0.##}"));
		Assert.Equal(["50 C7", "51 C9"], await Rows<ArInvoiceRelatedEntityPacket>(x => $"{x.Final.ArInvoice.Id} {x.Final.RelatedTo.Id}"));

		// The contact's document folder, walked: its folders, files and their bytes.
		Assert.Equal(["C7:/Leases/ /Leases/ C7"], await Rows<DocumentFolderPacket>(x => $"{x.Id} {x.Final.Folder.RelativePath} {x.Final.Parent.Id}"));
		Assert.Equal([$"C7:/{Module.Agents.TmpStrings.ContactNotePath}/ {@"{\rtf1 Folder note}"}", "C7:/Leases/lease.txt/ lease", "C7:/will.txt/ will"],
			await Rows<DocumentFileVersionPacket>(x => $"{x.Final.DocumentFile.Id} {File.ReadAllText(x.Final.Content.FromPath)}"));
	}
}
