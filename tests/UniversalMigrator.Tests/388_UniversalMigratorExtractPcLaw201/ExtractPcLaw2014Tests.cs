using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.PcLaw2014;
using Shared = UniversalMigrator.Extract.PcLaw2021;

namespace UniversalMigrator.Tests.Extract.PcLaw2014;

/// <summary>
/// The PcLaw 2014 extractor, as its engine joins its agents with every include on: the people, the
/// clients and the diary's participating users are read by their own queries from a local SQLite
/// database, the matter custom field groups from their files in a temporary folder. Rows are handed
/// in place of the readers that cannot run here: the contacts, the diary, its categories and its
/// participating contacts read through query and column tables that are not in this repository
/// (`TextTables.cs` here and in 376), and the contact addresses' query names a column `primary`,
/// which no database that runs here takes unquoted.
/// </summary>
public sealed class ExtractPcLaw2014Tests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Folder = Directory.CreateTempSubdirectory("pclaw2014-").FullName;

	public ExtractPcLaw2014Tests()
	{
		using var Connection = new SqliteConnection($"Data Source={Path.Combine(Folder, "pclaw.sqlite")}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// Bob's second address link names no address, Cy's first none at all (a zero).
		Command.CommandText = """
			CREATE TABLE PEOPLE (PERSONNO INTEGER, ABBREV TEXT, STATUS INTEGER, ADDRESSID1_ADDRESSES INTEGER, ADDRESSID2_ADDRESSES INTEGER, ADDRESSID3_ADDRESSES INTEGER, ADDRESSID4_ADDRESSES INTEGER);
			INSERT INTO PEOPLE VALUES (10, 'ALEE', 0, 100, 0, 0, 0), (20, 'BSTONE', 0, 200, 999, 0, 0), (30, 'CYCO', 0, 0, 0, 0, 0);
			CREATE TABLE CLIENTS (CLIENTNO INTEGER, ABBREV TEXT, STATUS INTEGER, PERSONNO INTEGER, MATTER_ID TEXT, BIG_CLIENT TEXT);
			INSERT INTO CLIENTS VALUES (5, 'Lee', 0, 10, '', 'C-5'), (6, 'Stone', 0, 20, '', 'C-6');
			CREATE TABLE Diary_Participating_User (Diary_Participating_User_ID INTEGER, Record_Status INTEGER, Diary_ID INTEGER, User_ID INTEGER, Date TEXT);
			INSERT INTO Diary_Participating_User VALUES (1, 0, 50, 7, '20240301'), (2, 0, 50, 8, '20240301'), (3, 0, 52, 7, '20240302'), (4, 0, 53, 8, '20240303');
			""";
		Command.ExecuteNonQuery();
		foreach (var (Id, Subject, Type) in new[] { (1, "Court", "TEXT"), (2, "Dates", "DATE") })
			File.WriteAllText(Path.Combine(Folder, $"{Id}.xml"), $"""
				<CustomFieldGroup>
					<Id>{Id}</Id><Version>1</Version><Subject>{Subject}</Subject><Description>About {Subject}</Description>
					<Field><Id>1</Id><DisplayOrder>3</DisplayOrder><Subject>{Subject} field</Subject><Type>{Type}</Type><Length>20</Length></Field>
				</CustomFieldGroup>
				""");
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		Directory.Delete(Folder, true);
	}

	private sealed class Database : Module.LegacyDatabase
	{
		private static Module.Legacy.Contact Contact(long Id, long PersonId, string Name, string Company) => new()
		{
			Id = Id, Status = Shared.Legacy.RecordStatus.Active, PersonId = PersonId, DisplayName = Name, CompanyName = Company, IsCompany = Company != "", Notes = $"About {Name}{Company}",
		};

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (_, _, _) => new[] { Contact(1, 10, "Ann Lee", ""), Contact(2, 20, "Bob Stone", ""), Contact(3, 30, "", "Cy & Co") }.ToAsyncEnumerable() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private sealed class SharedDatabase : Shared.LegacyDatabase
	{
		private static Shared.Legacy.ContactAddress Address(long Id, string First, string Last, string Company, string Phone, string Email, string City) => new()
		{
			Id = Id, Name_First = First, Name_Middle = "", Name_Last = Last, Title = "", Suffix = "", Company = Company, AttLast = "", AttPosition = "",
			Address_Line1 = $"{Id} Main St", Address_Line2 = "", Address_City = City, Address_Region = "TX", Address_PostalCode = "78701", Address_Country = "US",
			Phone_Work = Phone, Phone_Home = "", Phone_Cell = "", Phone_Car = "", Phone_Pager = "", Fax_Work = "", Fax_Home = "", Email_Work = Email, Email_Home = "", Work_Website = $"www.{Id}.test",
		};

		private static Shared.Legacy.Diary Diary(long Id, Shared.Legacy.DiaryType Type, long? Matter, TimeSpan Start, string Subject, bool Outbound = false) => new()
		{
			Id = Id, Status = Shared.Legacy.RecordStatus.Active, Type = Type, MatterId = Matter, DiaryCategoryId = 7, Due_At = new(2024, 3, 1), Remind_At = null, Entered_At = new(2024, 2, 1),
			Completed_At = null, Completed = false, LocationId = null, TaskCategoryId = null, Start_At = Start, Duration = TimeSpan.FromHours(1), Description = $"{Subject} notes",
			UserFields2 = ["", Subject], Flags1 = 0, Flags2 = Outbound ? 1 : 0,
		};

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (_, _, _) => new[] { Address(100, "Ann", "Lee", "Lee Law", "555-0101", "ann@lee.test", "Austin"), Address(200, "", "", "Stone Corp", "555-0102", "bob@stone.test", "Dallas") }.ToAsyncEnumerable() },
				// A note makes nothing; an event without a start time is a task, as is a phone message.
				{ (_, _, _) => new[]
				{
					Diary(50, Shared.Legacy.DiaryType.Event, 40, new(9, 30, 0), "Hearing"), Diary(51, Shared.Legacy.DiaryType.Event, null, TimeSpan.Zero, "Call back"),
					Diary(52, Shared.Legacy.DiaryType.PhoneCall, 41, new(10, 0, 0), "Called client", Outbound: true), Diary(53, Shared.Legacy.DiaryType.PhoneMessage, null, new(11, 0, 0), "Message"),
					Diary(54, Shared.Legacy.DiaryType.Note, 40, TimeSpan.Zero, "Plain note"),
				}.ToAsyncEnumerable() },
				{ (_, _, _) => new[]
				{
					new Shared.Legacy.DiaryCategory { Id = 7, Status = Shared.Legacy.RecordStatus.Active, ReferenceCode = "CRT", Subject = "Court", Description = "" },
					new Shared.Legacy.DiaryCategory { Id = 8, Status = Shared.Legacy.RecordStatus.Active, ReferenceCode = "MTG", Subject = "Meeting", Description = "" },
				}.ToAsyncEnumerable() },
				{ (_, _, _) => new[]
				{
					new Shared.Legacy.DiaryParticipatingContact { Id = 1, Status = Shared.Legacy.RecordStatus.Active, DiaryId = 50, ContactId = 1, Date = null },
					new Shared.Legacy.DiaryParticipatingContact { Id = 2, Status = Shared.Legacy.RecordStatus.Active, DiaryId = 51, ContactId = 2, Date = null },
					new Shared.Legacy.DiaryParticipatingContact { Id = 3, Status = Shared.Legacy.RecordStatus.Active, DiaryId = 52, ContactId = 2, Date = null },
				}.ToAsyncEnumerable() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_ContactsCustomFieldGroupsAndDiary()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Path.Combine(Folder, "pclaw.sqlite")}", ConnectionType = DatabaseConnectionType.Sqlite },
			Include_CustomFieldDefinition_RootPath = new() { Enabled = true, Value = Folder },
		});
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database }, new SharedDatabase { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];

		// A person goes by the name on its person's first address, or else by its person's code; a
		// company by its company name. A contact whose person is a client takes the client's code.
		Assert.Equal(["1 Person Ann Lee C-5", "2 Person BSTONE C-6", $"3 {ContactPacketKind.Organization} Cy & Co "], await Rows<ContactPacket>(x => $"{x.Id} {x.Final.Kind} {x.Final.FullName} {x.Final.ReferenceCode}"));
		// Phones, emails, addresses and web sites come from the contact's person's addresses; an
		// address link to no address makes nothing.
		Assert.Equal(["1 555-0101", "2 555-0102"], await Rows<PhoneAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.PhoneNumber}"));
		Assert.Equal(["1 ann@lee.test", "2 bob@stone.test"], await Rows<EmailAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"));
		Assert.Equal(["1 100 Main St Austin", "2 200 Main St Dallas"], await Rows<PostalAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Street1} {x.Final.City}"));
		Assert.Equal(["1 www.100.test", "2 www.200.test"], await Rows<WebAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"));
		Assert.Equal(["1 About Ann Lee", "2 About Bob Stone", "3 About Cy & Co"], await Rows<NotePacket>(x => $"{x.Final.Parent.Id} {x.Final.Description.Text}"));
		Assert.Equal([$"1 mm_cnt_Contact,{CustomFieldDefinitionPacketNames.Employer_Name} Lee Law", $"2 mm_cnt_Contact,{CustomFieldDefinitionPacketNames.Employer_Name} Stone Corp"],
			await Rows<CustomFieldValuePacket>(x => $"{x.Final.Parent.Id} {x.Final.CustomFieldDefinition.Id} {x.Final.Value}"));

		// Each group file is a matter custom field category with its field.
		Assert.Equal(["1 Court", "2 Dates"], await Rows<CustomFieldCategoryPacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal([$"1,1 Court field {CustomFieldDefinitionPacketKind.TextLine}", $"2,1 Dates field {CustomFieldDefinitionPacketKind.Date}"], await Rows<CustomFieldDefinitionPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Kind}"));
		Assert.Equal(["1 1,1", "2 2,1"], await Rows<CustomFieldCategoryParticipatingEntityPacket>(x => $"{x.Final.CustomFieldCategory.Id} {x.Final.Participant.Id}"));

		// The diary: an event with a start time is a calendar entry, one without and a phone message
		// tasks, a phone call a communication; a note makes nothing.
		Assert.Equal(["Diarys,50 Hearing 09:30"], await Rows<CalendarEntryPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Date.From:HH:mm}"));
		Assert.Equal(["Diarys,50 mm_mat_Matter 40"], await Rows<CalendarEntryRelatedEntityPacket>(x => $"{x.Final.CalendarEntry.Id} {x.Final.RelatedTo.Type} {x.Final.RelatedTo.Id}"));
		Assert.Equal(["Diarys,50 mm_cnt_Contact 1", "Diarys,50 mm_usr_User 7", "Diarys,50 mm_usr_User 8"], await Rows<CalendarEntryParticipatingEntityPacket>(x => $"{x.Final.CalendarEntry.Id} {x.Final.Participant.Type} {x.Final.Participant.Id}"));
		Assert.Equal(["Diarys,50 7"], await Rows<CalendarEntryCategoryParticipatingEntityPacket>(x => $"{x.Final.Participant.Id} {x.Final.CalendarEntryCategory.Id}"));
		Assert.Equal(["Diarys,51 Call back", "Diarys,53 Message"], await Rows<TaskEntryPacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal(["Diarys,51 mm_cnt_Contact 2"], await Rows<TaskEntryRelatedEntityPacket>(x => $"{x.Final.TaskEntry.Id} {x.Final.RelatedTo.Type} {x.Final.RelatedTo.Id}"));
		Assert.Equal(["Diarys,53 8"], await Rows<TaskEntryAssignedToEntityPacket>(x => $"{x.Final.TaskEntry.Id} {x.Final.AssignedTo.Id}"));
		Assert.Equal(["Diarys,52 Called client"], await Rows<CommunicationPacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal(["Diarys,52 mm_mat_Matter 41"], await Rows<CommunicationRelatedEntityPacket>(x => $"{x.Final.Communication.Id} {x.Final.RelatedTo.Type} {x.Final.RelatedTo.Id}"));
		Assert.Equal([$"Diarys,52 mm_cnt_Contact 2 {CommunicationParticipatingPacketRole.Receiver}", $"Diarys,52 mm_usr_User 7 {CommunicationParticipatingPacketRole.Sender}"], await Rows<CommunicationParticipatingEntityPacket>(x => $"{x.Final.Communication.Id} {x.Final.Participant.Type} {x.Final.Participant.Id} {x.Final.Role}"));
	
	}
}
