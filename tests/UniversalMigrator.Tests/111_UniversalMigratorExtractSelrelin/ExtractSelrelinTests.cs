/*
 * Runs the extraction engine against a temporary SQLite file seeded with users, contacts, matters,
 * participants, activities and a folder tree of stored files, then checks the packets in the test
 * store. A nested cache subclass yields fixed picklist options, so no picklist query runs. File
 * content is written in the escaped zlib form built by Stored, and the engine unpacks it into a
 * temporary cache folder that the test reads back. Dispose clears the pools before deleting the
 * database, then removes the cache folder.
 */
using System.IO.Compression;
using System.Text;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Extract.Selrelin;
using UniversalMigrator.Extract.Selrelin.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Selrelin;

namespace UniversalMigrator.Tests.Extract.Selrelin;

/// <summary>
/// The Selrelin extractor over a SQLite database the test builds with the tables and columns the
/// module's queries name. The picklists and their options are read with PostgreSQL-only SQL, which
/// SQLite cannot run, so the options are put in place of those queries.
/// </summary>
public sealed class ExtractSelrelinTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"selrelin-{Guid.NewGuid():N}.sqlite");
	/// <summary>
	/// CreateTempSubdirectory creates a uniquely named folder right away. The engine writes
	/// unpacked file content into it, and Dispose deletes it recursively.
	/// </summary>
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-selrelin-").FullName;

	public ExtractSelrelinTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// Activity X has a kind that no option maps, so it is expected to make nothing.
		// Participant 52 has type 9, which Participant_Type lacks, so it is expected to be
		// dropped. Matter 21 has a NULL stage and falls under the default stage. Folder 42 sits
		// under folder 40, and folder 40's parent of 0 puts it at the root.
		Command.CommandText = """
			CREATE TABLE gen_user (UserRecNumber, UserName, UserActive, UserFirstName, UserLastName, UserMiddleName, UserNameSuffix, UserDescription, UserEmail, UserAttorney,
				UserFirm, UserAddress1, UserAddress2, UserCity, UserState, UserZip, UserCountry, UserInitials, UserPhoneHomeArea, UserPhoneHome, UserPhoneWorkArea, UserPhoneWork, UserPhoneFax);
			INSERT INTO gen_user VALUES (7, 'alee', 1, 'Ann', 'Lee', '', '', '', 'ann@aid.test', 1, '', '', '', '', '', '', '', 'AL', '', '', '555', '0100', ''),
				(8, 'bray', 0, 'Bob', 'Ray', '', '', '', '', 0, '', '', '', '', '', '', '', 'BR', '555', '0200', '', '', '');
			CREATE TABLE contacts (id, first_name, middle_name, last_name, extra_name, alt_name, title, address_line1, address_line2, address_city, address_region, address_postalcode,
				address_county, phone1_areacode, phone1_number, phone1_note, phone2_areacode, phone2_number, phone2_note, email, org, bday_date, ssn, language, gender, race, maritial_status, note);
			INSERT INTO contacts VALUES (10, 'Bo', '', 'Ray', '', '', '', '1 Main St', '', 'Austin', 'TX', '', '', '555', '0111', '', '', '', '', 'bo@ray.test', '', '1980-01-02', '123-45-6789', 'en', 'm', 'w', 's', 'Prefers mail'),
				(11, 'Cy', '', 'Dow', '', '', '', '', '', '', '', '', '', '', '', '', '555', '0122', '', '', '', NULL, '', 'es', 'f', '', '', '');
			CREATE TABLE ID_Matter (Matter_Id, Reference_Code, Client_Id, Description, Supervisor_User_Id, CoCounsel_1_User_Id, CoCounsel_2_User_Id, Office_Id, ProblemCode_Id,
				SpecialProblemCode_Id, Funding_Id, CloseCode_Id, MatterStage_Id, Opened_At, Closed_At, Destroy_At, Created_At, Updated_At);
			INSERT INTO ID_Matter VALUES (20, 'C-20', 10, 'Eviction', 7, 8, 0, '', '63', 'sp1', '', '', 'open', '2024-01-02 00:00:00', NULL, '2030-01-01 00:00:00', '2024-01-02 00:00:00', '2024-01-03 00:00:00'),
				(21, 'C-21', 11, 'Benefits', 8, 0, 0, '', '64', 'sp2', '', '', NULL, '2024-02-02 00:00:00', '2024-06-30 00:00:00', NULL, '2024-02-02 00:00:00', '2024-02-03 00:00:00');
			CREATE TABLE Participants (ParticipantId, CaseId, ContactId, Participant);
			CREATE TABLE Participant_Type (ParticipantId, ParticipantName);
			INSERT INTO Participant_Type VALUES (1, 'op'), (2, 'wit');
			INSERT INTO Participants VALUES (50, 20, 11, 1), (51, 21, 10, 2), (52, 21, 10, 9);
			CREATE TABLE ACTIVITY (Id, UserId, MatterId, ActivityTypeId, StartDate, StartTime, EndTime, Hours, Completed, CategoryId, FundingId, CaseActivityId, Subject, Description, Updated_At);
			INSERT INTO ACTIVITY VALUES
				(30, 7, 20, 't', '2024-03-01', '09:00', '10:30', '1:15', 1, '', '', '', 'Hearing', 'Court', '2024-03-01 11:00:00'),
				(31, 7, 20, 'N', '2024-03-02', '09:00', '09:10', '', 0, '', '', '', 'Note', 'Called', '2024-03-02 11:00:00'),
				(32, 8, 21, 'C', '2024-03-03', '14:00', '15:00', '', 0, '', '', '', 'Intake', 'Office', '2024-03-03 16:00:00'),
				(33, 8, 21, 'K', '2024-03-04', '09:00', '09:00', '', 0, '', '', '', 'Deadline', 'File brief', '2024-03-04 10:00:00'),
				(34, 8, 21, 'E', '2024-03-05', '09:00', '09:00', '', 1, '', '', '', 'Review', 'Read file', '2024-03-05 10:00:00'),
				(35, 7, 20, 'O', '2024-03-06', '09:00', '09:00', '', 0, '', '', '', 'Letter', 'Sent letter', '2024-03-06 10:00:00'),
				(36, 8, 21, 'L', '2024-03-07', '09:00', '09:30', '0:30', 0, '', '', '', 'Clinic', 'Advice', '2024-03-07 10:00:00'),
				(37, 8, 21, 'X', '2024-03-08', '09:00', '09:30', '', 0, '', '', '', 'Unknown', '', '2024-03-08 10:00:00');
			CREATE TABLE ID_File_System_File_Folder (ID, Name, Description, Matter_Id, ID_User, ID_File_System_File_Folder, Created_At);
			INSERT INTO ID_File_System_File_Folder VALUES (40, 'Pleadings', '', 20, 7, 0, '2024-01-02 00:00:00'), (42, 'Drafts', '', 20, 7, 40, '2024-01-02 00:00:00');
			CREATE TABLE ID_File_System_File (ID, Name, Description, Matter_Id, ID_User, ID_File_System_File_Folder, Created_At, Content, Content_Text, Content_Size, DocType_Id);
			INSERT INTO ID_File_System_File VALUES (41, 'Answer.txt', '', 20, 7, 40, '2024-01-05 00:00:00', $Answer, '', 6, 'cf1'),
				(43, 'Reply.txt', '', 21, 8, 42, '2024-02-05 00:00:00', $Reply, '', 5, 'cf2');
			""";
		// The placeholders are bound as BLOBs holding the escaped, compressed bytes. Content_Size
		// is the uncompressed length: 6 for answer and 5 for reply.
		Command.Parameters.AddWithValue("$Answer", Stored(Encoding.UTF8.GetBytes("answer")));
		Command.Parameters.AddWithValue("$Reply", Stored(Encoding.UTF8.GetBytes("reply")));
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		// The recursive delete also removes the unpacked files the engine wrote.
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// File content as the database keeps it: zlib-compressed, then backslash-escaped.
	/// </summary>
	private static byte[] Stored(byte[] Content)
	{
		using var Compressed = new MemoryStream();
		// leaveOpen true keeps the memory stream usable after the zlib stream is disposed.
		// Disposing flushes the final block, so ToArray must run after this using ends.
		using (var Zlib = new ZLibStream(Compressed, CompressionLevel.Optimal, true))
			Zlib.Write(Content);
		// In the escape pass, a zero byte becomes a backslash followed by the character 0, a
		// backslash is doubled, and every other byte is kept. For example, bytes 5C 00 41 become
		// 5C 5C 5C 30 41, which a reader must undo before inflating.
		return Compressed.ToArray().SelectMany(x => x switch { 0 => new[] { (byte)'\\', (byte)'0' }, (byte)'\\' => new[] { x, x }, _ => new[] { x } }).ToArray();
	}

	/// <summary>
	/// Two options of each picklist the agents read.
	/// </summary>
	private sealed class PicklistOptions() : PicklistOptionsByPicklistCache
	{
		/// <summary>
		/// Yields fixed options instead of reading the database. Sort is simply the id's length.
		/// </summary>
		protected override async IAsyncEnumerable<PicklistOption> GetValuesAsync()
		{
			// Each picklist gets two options, even where the seeded rows use only one. The unused
			// closed stage is still expected as a stage packet.
			foreach (var (PicklistId, Id, Subject) in new[]
			{
				(PicklistIds.SpecialProblemCode, "sp1", "Housing"), (PicklistIds.SpecialProblemCode, "sp2", "Income"),
				(PicklistIds.ProblemCode, "63", "Eviction"), (PicklistIds.ProblemCode, "64", "Benefits"),
				(PicklistIds.CaseStatus, "open", "Open"), (PicklistIds.CaseStatus, "closed", "Closed"),
				(PicklistIds.MatterParticipantTypes, "op", "Opposing party"), (PicklistIds.MatterParticipantTypes, "wit", "Witness"),
				(PicklistIds.DocumentCategories, "cf1", "Pleadings"), (PicklistIds.DocumentCategories, "cf2", "Letters"),
				(PicklistIds.Gender, "m", "Male"), (PicklistIds.Gender, "f", "Female"),
				(PicklistIds.Language, "en", "English"), (PicklistIds.Language, "es", "Spanish"),
				(PicklistIds.Ethnicity, "w", "White"), (PicklistIds.Ethnicity, "b", "Black"),
				(PicklistIds.MaritalStatus, "s", "Single"), (PicklistIds.MaritalStatus, "m", "Married"),
			})
				yield return new() { Id = Id, PicklistId = PicklistId, Subject = Subject, Sort = Id.Length };
		}
	}

	/// <summary>
	/// Each Include_Activities_*_ConvertTo list names what one activity kind becomes. TimeEntries
	/// lists both TimeEntry and Task, which is why Hearing is expected both as a time entry and as
	/// a task.
	/// </summary>
	[Fact]
	public async Task Extract_UsersContactsMattersActivitiesAndFiles()
	{
		// Each kind of activity becomes what a user picks for it; an unknown kind (the harmless
		// mistake) makes nothing.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
			Include_Activities_TimeEntries_ConvertTo = [ConvertToActivityType.TimeEntry, ConvertToActivityType.Task],
			Include_Activities_MatterNotes_ConvertTo = [ConvertToActivityType.MatterNote],
			Include_Activities_Appointments_ConvertTo = [ConvertToActivityType.CalendarEntry],
			Include_Activities_Ticklers_ConvertTo = [ConvertToActivityType.Task],
			Include_Activities_TimelineTasks_ConvertTo = [ConvertToActivityType.Task],
			Include_Activities_MailLogs_ConvertTo = [ConvertToActivityType.MatterNote],
			Include_Activities_LscOtherServices_ConvertTo = [ConvertToActivityType.TimeEntry],
		});
		// Picklists and LegacyDb are set with null! because the override above does not touch
		// them; the engine reads its data from the database in Options.
		await EngineRun.RunAsync(Options, Store, new RunLog(), new PicklistOptions { Picklists = null!, LegacyDb = null! });

		using var Context = Store.Connect();
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];
		// The expected phone joins area code and number with a hyphen. It comes from user 7's work
		// fields and from user 8's home fields, the only phone each user has.
		Assert.Equal([$"7 {PacketStatus.Active} Lee 555-0100", $"8 {PacketStatus.Inactive} Ray 555-0200"], await Rows<UserPacket>(x => $"{x.Id} {x.Final.Status} {x.Final.LastName} {x.Final.Phone}"));

		// Contacts with their addresses, note and custom fields (each picklist value its preset's).
		Assert.Equal(["10 Ray", "11 Dow"], await Rows<ContactPacket>(x => $"{x.Id} {x.Final.LastName}"));
		// Contact 10's phone comes from phone1 and contact 11's from phone2.
		Assert.Equal(["10 555-0111", "11 555-0122"], await Rows<PhoneAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.PhoneNumber}"));
		Assert.Equal(["10 bo@ray.test"], await Rows<EmailAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"));
		Assert.Equal(["10 Austin"], await Rows<PostalAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.City}"));
		var Presets = (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final.Subject);
		var Definitions = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Select(x => x.Id).ToHashSet();
		// Picklist values hold preset ids, so the projection maps them through Presets to their
		// subjects; other values pass through unchanged. Split('<')[0] keeps the definition name
		// before any '<'. Contact 11's NULL birthday and blank ethnicity and marital status give
		// no values.
		Assert.Equal(["10 Birth_Date 01/02/1980 00:00:00", "10 Ethnicity White", "10 Gender Male", "10 Language_Native English", "10 Marriage_Status Single", "10 SocialSecurityNumber 123-45-6789",
			"11 Gender Female", "11 Language_Native Spanish", "20 DestroyAt 01/01/2030 00:00:00", "20 ProblemCodeId Eviction", "20 SpecialProblemCodeId Housing", "21 ProblemCodeId Benefits", "21 SpecialProblemCodeId Income"],
			await Rows<CustomFieldValuePacket>(x => $"{x.Final.Parent.Id} {x.Final.CustomFieldDefinition.Id.Split('<')[0]} {Presets.GetValueOrDefault(x.Final.Value, x.Final.Value)}"));
		// Every value must point at a definition packet that exists.
		Assert.All(await Context.DbSet<CustomFieldValuePacket>().ToListAsync(), x => Assert.Contains(x.Final.CustomFieldDefinition.Id, Definitions));

		// Matters are named after their special problem code, in their problem code's practice
		// area and their status's stage (the default one without a status); their attorneys and
		// participants (one of a type that is not listed, the harmless mistake, is dropped).
		Assert.Equal(["20 Housing 10 63 open", $"21 Income 11 64 Default"], await Rows<MatterPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.ClientContact.Id} {x.Final.PracticeArea.Id} {x.Final.MatterStage.Id}"));
		// Practice areas take the ids and subjects of the problem code options.
		Assert.Equal(["63 Eviction", "64 Benefits"], await Rows<PracticeAreaPacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal(["closed Closed", "open Open"], await Rows<MatterStagePacket>(x => $"{x.Id} {x.Final.Subject}"));
		// The supervisor is expected as the responsible attorney and the first co-counsel as
		// assisting. A co-counsel id of 0 gives no participant. A listed participant type becomes
		// the role through its option's subject.
		Assert.Equal(["20 11 Opposing party", $"20 7 {CustomFieldDefinitionPacketNames.ResponsibleAttorney}", $"20 8 {CustomFieldDefinitionPacketNames.AssistingAttorney}", "21 10 Witness", $"21 8 {CustomFieldDefinitionPacketNames.ResponsibleAttorney}"],
			await Rows<MatterParticipatingEntityPacket>(x => $"{x.Final.Matter.Id} {x.Final.Participant.Id} {x.Final.Participant.Role}"));

		// Each activity becomes what its kind is converted to; the unknown kind makes nothing.
		Assert.Equal(["20 Hearing 01:15:00 7", "21 Clinic 00:30:00 8"], await Rows<TimeActivityPacket>(x => $"{x.Final.Parent.Id} {x.Final.Subject} {x.Final.Duration} {x.Final.User.Id}"));
		// Hearing and Review have Completed set to 1 and are expected as Complete; Deadline has 0
		// and is Incomplete.
		Assert.Equal([$"Deadline {TaskEntryPacketStage.Incomplete}", $"Hearing {TaskEntryPacketStage.Complete}", $"Review {TaskEntryPacketStage.Complete}"], await Rows<TaskEntryPacket>(x => $"{x.Final.Subject} {x.Final.Stage}"));
		Assert.Equal(["20", "21", "21"], await Rows<TaskEntryRelatedEntityPacket>(x => x.Final.RelatedTo.Id));
		// Each task is linked to its matter and assigned to its activity's user, so there are
		// three of each.
		Assert.Equal(["7", "8", "8"], await Rows<TaskEntryAssignedToEntityPacket>(x => x.Final.AssignedTo.Id));
		// Contact 10's note has an empty subject, hence the two spaces; activity notes keep their
		// subject and description.
		Assert.Equal(["10  Prefers mail", "20 Letter Sent letter", "20 Note Called"], await Rows<NotePacket>(x => $"{x.Final.Parent.Id} {x.Final.Subject} {x.Final.Description.Text}"));
		// The calendar entry spans the start to the end time: 14:00 to 15:00 gives 60 minutes.
		Assert.Equal(["Intake 60"], await Rows<CalendarEntryPacket>(x => $"{x.Final.Subject} {(x.Final.Date.Till - x.Final.Date.From)?.TotalMinutes}"));
		Assert.Equal(["21"], await Rows<CalendarEntryRelatedEntityPacket>(x => x.Final.RelatedTo.Id));
		Assert.Equal(["8"], await Rows<CalendarEntryParticipatingEntityPacket>(x => x.Final.Participant.Id));

		// Files sit in their folders under their matter, in their category; their content is
		// unpacked from the database.
		Assert.Equal(["cf1 Pleadings", "cf2 Letters"], await Rows<DocumentCategoryPacket>(x => $"{x.Id} {x.Final.Subject}"));
		// The name and extension are expected split at the dot. Folder paths follow the parent
		// chain, so 43 in folder 42 under 40 sits in Pleadings, then Drafts.
		Assert.Equal([$"41 Answer txt {FolderNames.JoinFolderName("Pleadings")} 20 cf1", $"43 Reply txt {FolderNames.JoinFolderName("Pleadings", "Drafts")} 21 cf2"],
			await Rows<DocumentFilePacket>(x => $"{x.Id} {x.Final.File.Name} {x.Final.File.Extension} {x.Final.Folder.RelativePath} {x.Final.Parent.Id} {x.Final.DocumentCategory.Id}"));
		// FromPath points at the unpacked file in the cache. Reading back the original text shows
		// that the unescaping and inflating reversed Stored.
		Assert.Equal(["41 answer", "43 reply"], await Rows<DocumentFileVersionPacket>(x => $"{x.Final.DocumentFile.Id} {System.IO.File.ReadAllText(x.Final.Content.FromPath)}"));
	}
}
