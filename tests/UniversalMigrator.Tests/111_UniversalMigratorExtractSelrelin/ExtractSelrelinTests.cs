using System.IO.Compression;
using System.Text;
using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Selrelin;
using UniversalMigrator.Extract.Selrelin.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Selrelin;

namespace UniversalMigrator.Tests.Extract.Selrelin;

/// <summary>
/// The Selrelin extractor over a SQLite database the test builds with the tables and columns the
/// module's queries name. The picklists are read with PostgreSQL-only SQL, which SQLite cannot run,
/// so the one list the matters need (special problem codes) is put in place of that query.
/// </summary>
public sealed class ExtractSelrelinTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"selrelin-{Guid.NewGuid():N}.sqlite");
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-selrelin-").FullName;

	public ExtractSelrelinTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE gen_user (UserRecNumber, UserName, UserActive, UserFirstName, UserLastName, UserMiddleName, UserNameSuffix, UserDescription, UserEmail, UserAttorney,
				UserFirm, UserAddress1, UserAddress2, UserCity, UserState, UserZip, UserCountry, UserInitials, UserPhoneHomeArea, UserPhoneHome, UserPhoneWorkArea, UserPhoneWork, UserPhoneFax);
			INSERT INTO gen_user VALUES (7, 'alee', 1, 'Ann', 'Lee', '', '', '', 'ann@aid.test', 1, '', '', '', '', '', '', '', 'AL', '', '', '555', '0100', '');
			CREATE TABLE contacts (id, first_name, middle_name, last_name, extra_name, alt_name, title, address_line1, address_line2, address_city, address_region, address_postalcode,
				address_county, phone1_areacode, phone1_number, phone1_note, phone2_areacode, phone2_number, phone2_note, email, org, bday_date, ssn, language, gender, race, maritial_status, note);
			INSERT INTO contacts VALUES (10, 'Bo', '', 'Ray', '', '', '', '', '', '', '', '', '', '555', '0111', '', '', '', '', '', '', NULL, '', '', '', '', '', '');
			CREATE TABLE ID_Matter (Matter_Id, Reference_Code, Client_Id, Description, Supervisor_User_Id, CoCounsel_1_User_Id, CoCounsel_2_User_Id, Office_Id, ProblemCode_Id,
				SpecialProblemCode_Id, Funding_Id, CloseCode_Id, MatterStage_Id, Opened_At, Closed_At, Destroy_At, Created_At, Updated_At);
			INSERT INTO ID_Matter VALUES (20, 'C-20', 10, 'Eviction', 7, 0, 0, '', '63', 'sp1', '', '', NULL, '2024-01-02 00:00:00', NULL, NULL, '2024-01-02 00:00:00', '2024-01-03 00:00:00');
			CREATE TABLE ACTIVITY (Id, UserId, MatterId, ActivityTypeId, StartDate, StartTime, EndTime, Hours, Completed, CategoryId, FundingId, CaseActivityId, Subject, Description, Updated_At);
			INSERT INTO ACTIVITY VALUES
				(30, 7, 20, 't', '2024-03-01', '09:00', '10:30', '1:15', 1, '', '', '', 'Hearing', 'Court', '2024-03-01 11:00:00'),
				(31, 7, 20, 'N', '2024-03-02', '09:00', '09:10', '', 0, '', '', '', 'Note', 'Called', '2024-03-02 11:00:00');
			CREATE TABLE ID_File_System_File_Folder (ID, Name, Description, Matter_Id, ID_User, ID_File_System_File_Folder, Created_At);
			INSERT INTO ID_File_System_File_Folder VALUES (40, 'Pleadings', '', 20, 7, 0, '2024-01-02 00:00:00');
			CREATE TABLE ID_File_System_File (ID, Name, Description, Matter_Id, ID_User, ID_File_System_File_Folder, Created_At, Content, Content_Text, Content_Size, DocType_Id);
			INSERT INTO ID_File_System_File VALUES (41, 'Answer.txt', '', 20, 7, 40, '2024-01-05 00:00:00', $Content, '', 6, 'cf1');
			""";
		Command.Parameters.AddWithValue("$Content", Stored(Encoding.UTF8.GetBytes("answer")));
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// File content as the database keeps it: zlib-compressed, then backslash-escaped.
	/// </summary>
	private static byte[] Stored(byte[] Content)
	{
		using var Compressed = new MemoryStream();
		using (var Zlib = new ZLibStream(Compressed, CompressionLevel.Optimal, true))
			Zlib.Write(Content);
		return Compressed.ToArray().SelectMany(x => x switch { 0 => new[] { (byte)'\\', (byte)'0' }, (byte)'\\' => new[] { x, x }, _ => new[] { x } }).ToArray();
	}

	private sealed class SpecialProblemCodes() : PicklistOptionsByPicklistCache
	{
		protected override async IAsyncEnumerable<PicklistOption> GetValuesAsync()
		{
			yield return new() { Id = "sp1", PicklistId = PicklistIds.SpecialProblemCode, Subject = "Housing", Sort = 1 };
		}
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_User = new() { Include = true },
		Include_Contact = new() { Include = true },
		Include_ContactPhoneNumber = new() { Include = true },
		Include_Matter = new() { Include = true },
		Include_TaskEntry = new() { Include = true },
		Include_TimeActivity_Unbilled = new() { Include = true },
		Include_MatterNote = new() { Include = true },
		Include_DocumentFile = new() { Include = true },
		Include_DocumentFileVersion_Latest = new() { Include = true },
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		// Time entries become time activities and tasks; notes are left out, whatever they would
		// become.
		Include_Activities_TimeEntries = true,
		Include_Activities_TimeEntries_ConvertTo = [ConvertToActivityType.TimeEntry, ConvertToActivityType.Task],
		Include_Activities_MatterNotes_ConvertTo = [ConvertToActivityType.MatterNote],
	};

	[Fact]
	public async Task Extract_UsersContactsMattersActivitiesAndFiles()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder => Builder.RegisterInstance(new SpecialProblemCodes { Picklists = null!, LegacyDb = null! }).As<PicklistOptionsByPicklistCache>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ActivityAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.DocumentFileAgent>()));

		using var Context = Store.Connect();
		Assert.Equal([("7", "Lee", "555-0100")], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.LastName, x.Final.Phone)));
		Assert.Equal([("10", "Ray")], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.LastName)));
		Assert.Equal(["555-0111"], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => x.Final.PhoneNumber));
		// The matter is named after its special problem code and has the default stage.
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal(("20", "Housing", "10", "63", "Default"), (Matter.Id, Matter.Final.Subject, Matter.Final.ClientContact.Id, Matter.Final.PracticeArea.Id, Matter.Final.MatterStage.Id));
		// The time entry (its code in any case) becomes a time activity and a completed task; the
		// note kind is switched off, so the note makes nothing.
		var Time = Assert.Single(await Context.DbSet<TimeActivityPacket>().ToListAsync());
		Assert.Equal((TimeSpan.FromMinutes(75), "20"), (Time.Final.Duration, Time.Final.Parent.Id));
		var Entry = Assert.Single(await Context.DbSet<TaskEntryPacket>().ToListAsync());
		Assert.Equal(("Hearing", TaskEntryPacketStage.Complete, new DateTimeOffset(new DateTime(2024, 3, 1, 9, 0, 0))), (Entry.Final.Subject, Entry.Final.Stage, Entry.Final.Due.At));
		Assert.Empty(await Context.DbSet<NotePacket>().ToListAsync());
		// The file sits in its folder under its matter; its content is unpacked from the database.
		var File = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("Answer", "txt", FolderNames.JoinFolderName("Pleadings"), "20"), (File.Final.File.Name, File.Final.File.Extension, File.Final.Folder.RelativePath, File.Final.Parent.Id));
		var Version = Assert.Single(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		Assert.Equal("answer", System.IO.File.ReadAllText(Version.Final.Content.FromPath));
	}
}
