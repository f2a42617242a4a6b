using System.Collections.Immutable;
using System.Data;
using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using AbacusAgents = UniversalMigrator.Extract.Abacus.Agents;
using Module = UniversalMigrator.Extract.Abacus;
using Legacy = UniversalMigrator.Extract.Abacus.Legacy;
using Matter = UniversalMigrator.Extract.Abacus.Legacy.Matter;

namespace UniversalMigrator.Tests.Extract.Abacus;

/// <summary>
/// The Abacus extractor with every include on. The users, their groups and the custom field setup
/// are read by the module's own queries from a SQLite database the test builds (the schema
/// detector asks SQL Server only, so the schema "main" is handed in); the other readers' column
/// names or query heads are not in this repository (`TextTables.cs`: the contact columns, the
/// matter, note and relationship columns, the head of the law code, event, document and e-mail
/// queries), so their rows are put in place of them; the relationship rows go through the
/// record's own parser under the column names its query gives them.
/// </summary>
public sealed class ExtractAbacusTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"abacus-{Guid.NewGuid():N}.sqlite");

	public ExtractAbacusTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// Group XL1 holds XL2, and XL2 holds XL1 again and the user CD.
		Command.CommandText = """
			CREATE TABLE operators (operator, Entry, e_mail, first_name, middle_name, last_name, bar_number, active);
			INSERT INTO operators VALUES ('AB', '2020-01-02', 'ann@example.com', 'Ann', '', 'Bell', '', 1), ('CD', '2020-01-03', '', 'Carl', 'J', 'Dunn', '', 0);
			CREATE TABLE user_gr (U_ID, PK, operator, Entry, Firm);
			INSERT INTO user_gr VALUES ('XL2', 1, 'AB', '2020-01-02', 'XL1'), ('XL1', 2, 'AB', '2020-01-02', 'XL2'), ('CD', 3, 'AB', '2020-01-02', 'XL2');
			CREATE TABLE CUSTFLDSTRUCTURE (CCCODE, COLTYPE, STDFILE, FIELDNAME, PICKLIST, SPELLING, DESCRIPTIO, CUSTOMVAL);
			INSERT INTO CUSTFLDSTRUCTURE VALUES (1, 'c', 'dtContacts', 'FAVORITE_COLOR', NULL, 'Favorite color', 'Color', NULL), (2, 'n', 'dtContacts', 'SHOE_SIZE', NULL, 'Shoe size', NULL, NULL),
				(3, 'c', 'dtMatters', 'JUDGE', NULL, 'Judge', NULL, NULL), (4, 'd', 'dtMatters', 'FILED', NULL, 'Filed', NULL, NULL);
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
	/// The popular schema detector asks SQL Server only; SQLite's schema is "main".
	/// </summary>
	private sealed class MainSchema : SchemaDetector
	{
		protected override Task<string?> GetValueAsync() => Task.FromResult<string?>("main");
	}

	private sealed class Database(params PolymorphicDatabaseInvoker[] Rows) : LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers();
			Sources.AddRange(Rows);
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private static PolymorphicDatabaseInvoker Rows<T>(params T[] Items)
		=> new FuncPolymorphicDatabaseInvoker<T> { Delegate = (_, _, _) => Items.ToAsyncEnumerable() };

	private static PolymorphicDatabaseInvoker Parsed<T>(string Query) => new FuncPolymorphicDatabaseInvoker<T>
	{
		Delegate = (Connection, Type, Token) => LegacyParser.ListAsync(Connection, Type,
			typeof(T).GetMethod("Parser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<T, DataReaderParserContext>>(), Query, Token),
	};

	private static Contact Contact(string Id, string FirstName, string LastName, string Employer = "", string Class1 = "", string Title = "", ImmutableDictionary<string, string>? CustomValues = null) => new()
	{
		Id = Id, SafeId = Id, SpouseContact = null!, ReferenceCode = $"R-{Id}", Class1 = Class1, Class2 = "", Class3 = "",
		FirstName = FirstName, LastName = LastName, Job_Employer = Employer, Job_Title1 = Title, Job_Title2 = "", Job_Role = "",
		EmailAddresses = [new() { Column = "E_MAIL", Value = $"{Id.ToLowerInvariant()}@example.com", Note = "Home" }],
		PhoneNumbers = [new() { Column = "PHONE", Value = $"555-01{Id[1..]}", Note = "Mobile" }], WebAddresses = [new() { Column = "WEB", Value = $"{Id.ToLowerInvariant()}.example.com" }],
		Address_Line1 = $"{Id[1..]} Main St", Address_Line2 = "", Address_Line3 = "", Address_Line4 = "", Address_City = "Austin", Address_Region = "TX", Address_PostalCode = "78701",
		Created_By = "AB", Created_At = new DateTime(2020, 1, 2), CustomValues = CustomValues ?? ImmutableDictionary<string, string>.Empty,
	};

	private static LawCode Code(string Type, string ReferenceCode, string Subject)
		=> new() { Id = $"{Type}-{ReferenceCode}", SafeId = $"{Type}-{ReferenceCode}", Type = Type, ReferenceCode = ReferenceCode, Subject = Subject };

	private static EventEntry Event(string Id, EventEntryType Type, string Who, string What, string ContactId, string MatterId) => new()
	{
		Id = Id, SafeId = Id, RecordType = Type, Priority = EventEntryPriority.Urgent, Who = [new() { Id = Who }],
		What = What, Where = "OFF", Status = "", Date_From = new DateTime(2021, 5, 6, 9, 0, 0), Date_Till = new DateTime(2021, 5, 6, 10, 0, 0),
		TimeStamp = null, Note = $"Note {Id}", Created_By = "AB", Created_At = new DateTime(2021, 5, 1), ContactId = ContactId, MatterId = MatterId,
	};

	private static Communication Mail(string Id, string To, string MatterId) => new()
	{
		Id = Id, SafeId = Id, From = ["ann@example.com"], To = [To], To_Extra = [], CC = ["fox@example.com"], BCC = [],
		Subject = $"Mail {Id}", Body = "", ContactId = "", MatterId = MatterId, Start_At = new DateTime(2021, 3, 1),
	};

	private static Document Document(string Id, string MatterId) => new()
	{
		Id = Id, SafeId = Id, DocName = $"{Id}.docx", ContentPath = $@"ActivePapersData\{Id}.docx", Type = "LTR", ContactId = "", MatterId = MatterId,
		Received_At = null, Status = "FIN", Notes = "", Created_By = "AB",
	};

	[Fact]
	public async Task Extract_EveryInclude_FromTheDatabaseAndTheRowsHandedIn()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Include_DocumentContent_RootPath = new() { Enabled = true, Value = "/docs" },
			Detect_MatterClient_When_OnlyOneContactIsLinked = new() { Enabled = true },
		});
		var Class1 = Module.Xml.ClassConstants.Class1;
		var Database = new Database(
			Rows(Contact("C1", "Dora", "Eck", Employer: "ACME", Class1: "VIP", CustomValues: ImmutableDictionary<string, string>.Empty.Add("Favorite_Color", "Blue")),
				Contact("C2", "", "Acme"),
				Contact("C3", "Finn", "Fox", Employer: "Globex", Class1: "REG", Title: "Engineer", CustomValues: ImmutableDictionary<string, string>.Empty.Add("SHOE_SIZE", "42"))),
			// The first class 1 code's subject column is NULL: its category gets an empty subject.
			Rows(Code(Class1, "NEW", null!), Code(Class1, "VIP", "Very important"), Code(Class1, "REG", "Regular"), Code("dtRelations", "PI", "Personal injury"), Code("dtRelations", "FAM", "Family"),
				Code("dtLinked", "CL", "Client"), Code("dtLinked", "OP", "Opposing party"), Code("dtWhat", "MTG", "Meeting"), Code("dtWhat", "CALL", "Call"),
				Code("dtWhere", "OFF", "Office"), Code("dtDocumentType", "LTR", "Letter"), Code("dtDocumentType", "MEMO", "Memo"), Code("dtDocumentStatus", "FIN", "Final")),
			// The matters go through their own parser: ID holds the record kind ('Matter') and Id the
			// matter's key; U_ID is added for SafeId, as above. The second matter's practice area is no
			// law code: its code is kept as it is.
			Parsed<Matter>("""
				SELECT 'Matter' AS ID, 'MA00001' AS Id, 'Case 2021-1' AS Description, '2021-1' AS Display_Number, 'AB' AS Attorney, 'XL1' AS Associate, 'PI' AS Practice_Area, '' AS Court,
					'2021-01-04' AS Opened_At, NULL AS Closed_At, '2021-01-04' AS Entry_Date, 'AB' AS Opened_By, 'Hon. Roe' AS JUDGE, NULL AS FILED, 'MA00001' AS U_ID, NULL AS PK
				UNION ALL SELECT 'Matter', 'MA00002', 'Case 2021-2', '2021-2', 'CD', '', 'XX', '', '2021-01-04', '2022-02-01', '2021-01-04', 'AB', NULL, '2021-02-03', 'MA00002', NULL
				"""),
			// The relationships go through their own parser under the names their query gives the
			// columns; U_ID and PK are added for SafeId, which reads them where the stand-in texts
			// of ID and Id differ from them.
			Parsed<Relationship>("""
				SELECT 'R1' AS ID, 1 AS Id, 'main' AS [$schema], 'C1' AS ContactId, 'MA00001' AS MatterId, 'CL' AS RelationshipType, 'R1' AS U_ID, 1 AS PK
				UNION ALL SELECT 'R2', 2, 'main', 'C2', 'MA00002', 'OP', 'R2', 2 UNION ALL SELECT 'R3', 3, 'main', 'C3', 'MA00002', 'CL', 'R3', 3
				"""),
			// The third note's matter is unknown: it falls back to its contact.
			Rows(new Note { Id = "N1", SafeId = "N1", PrimaryKey = 7, Description = "Called", ContactId = "C1", MatterId = "MA00001", When = new DateTime(2021, 2, 1), Author = "AB" },
				new Note { Id = "N2", SafeId = "N2", PrimaryKey = 8, Description = "Wrote", ContactId = "C2", MatterId = "", When = new DateTime(2021, 2, 2), Author = "CD" },
				new Note { Id = "N3", SafeId = "N3", PrimaryKey = 9, Description = "Met", ContactId = "C3", MatterId = "MA00009", When = new DateTime(2021, 2, 3), Author = "AB" }),
			Rows(Event("E1", EventEntryType.Appointment, "XL1", "MTG", "C1", "MA00001"), Event("E2", EventEntryType.Event, "AB", "CALL", "C3", "MA00002")),
			Rows(Mail("K1", "c1@example.com", "MA00001"), Mail("K2", "c2@example.com", "MA00002")),
			Rows(Document("D1", "MA00001"), Document("D2", "MA00002")))
		{
			Connection = Options.Target_Database,
			SchemaDetector = new MainSchema { Connection = Options.Target_Database },
		};

		await EngineRun.RunAsync(Options, Store, new RunLog(), Database);

		using var Context = Store.Connect();
		async Task<List<string>> Stored<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];

		// Users by the operators table; the inactive one is locked.
		Assert.Equal([$"AB Ann Bell {PacketStatus.Active}", $"CD Carl J Dunn {PacketStatus.Locked}"], await Stored<UserPacket>(x => $"{x.Id} {x.Final.FullName} {x.Final.Status}"));

		// A contact without a first name is a company; the employer ACME finds it ignoring case, and
		// Globex, no contact, becomes a new company. Each contact keeps its addresses.
		var Joiner = Legacy.Constants.Joiner;
		Assert.Equal([$"C1 {ContactPacketKind.Person} Dora{Joiner}Eck", $"C2 {ContactPacketKind.Company} Acme", $"C3 {ContactPacketKind.Person} Finn{Joiner}Fox", $"{AbacusAgents.ContactType.Contact},GLOBEX {ContactPacketKind.Company} Globex"],
			await Stored<ContactPacket>(x => $"{x.Id} {x.Final.Kind} {x.Final.FullName}"));
		Assert.Equal(["C2 C1 Employee", $"{AbacusAgents.ContactType.Contact},GLOBEX C3 Engineer"], await Stored<ContactRelatedEntityPacket>(x => $"{x.Final.Parent.Id} {x.Final.Child.Id} {x.Final.Child.Kind}"));
		Assert.Equal(["C1 c1@example.com", "C2 c2@example.com", "C3 c3@example.com"], await Stored<EmailAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"));
		Assert.Equal(["C1 555-011", "C2 555-012", "C3 555-013"], await Stored<PhoneAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.PhoneNumber}"));
		Assert.Equal(["C1 c1.example.com", "C2 c2.example.com", "C3 c3.example.com"], await Stored<WebAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"));
		Assert.Equal(["C1 1 Main St Austin", "C2 2 Main St Austin", "C3 3 Main St Austin"], await Stored<PostalAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Street1} {x.Final.City}"));

		// Class 1 law codes are the contact categories. A contact's link names its category under
		// another category name (Contact.Properties.Class1, where the categories use _.abf): with
		// this repository's stand-in texts the two differ.
		Assert.Equal([$"{AbacusAgents._.abf},NEW ", $"{AbacusAgents._.abf},REG Regular", $"{AbacusAgents._.abf},VIP Very important"], await Stored<ContactCategoryPacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal([$"C1 {Legacy.Contact.Properties.Class1},VIP", $"C3 {Legacy.Contact.Properties.Class1},REG"], await Stored<ContactCategoryParticipatingEntityPacket>(x => $"{x.Final.Participant.Id} {x.Final.ContactCategory.Id}"));

		// The custom field setup makes the definitions, the records' other columns the values; the
		// column set up in upper case and the value's mixed case meet at one definition. A matter's
		// U_ID, no standard column under this repository's stand-in texts, is a value as well.
		Assert.Equal([$"mm_cnt_Contact,FAVORITE_COLOR {CustomFieldDefinitionPacketKind.TextLine} Favorite color", $"mm_cnt_Contact,SHOE_SIZE {CustomFieldDefinitionPacketKind.Number} Shoe size",
			$"mm_mat_Matter,FILED {CustomFieldDefinitionPacketKind.Date} Filed", $"mm_mat_Matter,JUDGE {CustomFieldDefinitionPacketKind.TextLine} Judge"],
			await Stored<CustomFieldDefinitionPacket>(x => $"{x.Id} {x.Final.Kind} {x.Final.Subject}"));
		Assert.Equal(["C1 mm_cnt_Contact,FAVORITE_COLOR Blue", "C3 mm_cnt_Contact,SHOE_SIZE 42", "MA00001 mm_mat_Matter,JUDGE Hon. Roe", "MA00001 mm_mat_Matter,U_ID MA00001",
			"MA00002 mm_mat_Matter,FILED 2021-02-03", "MA00002 mm_mat_Matter,U_ID MA00002"],
			await Stored<CustomFieldValuePacket>(x => $"{x.Final.Parent.Id} {x.Final.CustomFieldDefinition.Id} {x.Final.Value}"));

		// Matters: the only linked contact is the client (two linked contacts give the fallback
		// client id); an unknown practice area code is kept. The attorney also originates, and the
		// associate group resolves through the nested groups to its one user.
		Assert.Equal(["dtRelations-FAM Family", "dtRelations-PI Personal injury"], await Stored<PracticeAreaPacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal([$"MA00001 2021-1 C1 dtRelations-PI {PacketStatus.Unknown}", $"MA00002 2021-2 {AbacusAgents.ClientAgent.MultipleClientsDepricatedId} XX {PacketStatus.Closed}"],
			await Stored<MatterPacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.ClientContact.Id} {x.Final.PracticeArea.Id} {x.Final.Status}"));
		Assert.Equal([$"MA00001 AB {CustomFieldDefinitionPacketNames.OriginatingAttorney}", $"MA00001 AB {CustomFieldDefinitionPacketNames.ResponsibleAttorney}", $"MA00001 C1 Client", $"MA00001 CD {CustomFieldDefinitionPacketNames.AssistingAttorney}",
			$"MA00002 C2 Opposing party", $"MA00002 C3 Client", $"MA00002 CD {CustomFieldDefinitionPacketNames.OriginatingAttorney}", $"MA00002 CD {CustomFieldDefinitionPacketNames.ResponsibleAttorney}"],
			await Stored<MatterParticipatingEntityPacket>(x => $"{x.Final.Matter.Id} {x.Final.Participant.Id} {x.Final.Participant.Role}"));
		// The note on an unknown matter falls back to its contact.
		Assert.Equal(["7 MA00001 Called", "8 C2 Wrote", "9 C3 Met"], await Stored<NotePacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Description.Text}"));

		// The appointment is a calendar entry with the group's user and its contact, related once to
		// the contact and the matter; the event a task for its user; the what and where codes give
		// subject and location.
		Assert.Equal(["CALL Call", "MTG Meeting"], await Stored<CalendarEntryCategoryPacket>(x => $"{x.Id} {x.Final.Subject}"));
		var Entry = Assert.Single(await Context.DbSet<CalendarEntryPacket>().ToListAsync());
		Assert.Equal(("Meeting", "Office"), (Entry.Final.Subject, Entry.Final.Location));
		Assert.Equal([$"{Entry.Id} C1", $"{Entry.Id} CD"], await Stored<CalendarEntryParticipatingEntityPacket>(x => $"{x.Final.CalendarEntry.Id} {x.Final.Participant.Id}"));
		Assert.Equal([$"{Entry.Id} C1", $"{Entry.Id} MA00001"], await Stored<CalendarEntryRelatedEntityPacket>(x => $"{x.Final.CalendarEntry.Id} {x.Final.RelatedTo.Id}"));
		Assert.Equal([$"{Entry.Id} MTG"], await Stored<CalendarEntryCategoryParticipatingEntityPacket>(x => $"{x.Final.Participant.Id} {x.Final.CalendarEntryCategory.Id}"));
		// Urgent has no task priority of its own and becomes High.
		var TaskEntry = Assert.Single(await Context.DbSet<TaskEntryPacket>().ToListAsync());
		Assert.Equal(("Call", TaskEntryPacketPriority.High), (TaskEntry.Final.Subject, TaskEntry.Final.Priority));
		Assert.Equal([$"{TaskEntry.Id} AB"], await Stored<TaskEntryAssignedToEntityPacket>(x => $"{x.Final.TaskEntry.Id} {x.Final.AssignedTo.Id}"));
		Assert.Equal([$"{TaskEntry.Id} C3", $"{TaskEntry.Id} MA00002"], await Stored<TaskEntryRelatedEntityPacket>(x => $"{x.Final.TaskEntry.Id} {x.Final.RelatedTo.Id}"));

		// The e-mails, each with its matter, addresses and the message file under the root path.
		Assert.Equal(["K1 Mail K1", "K2 Mail K2"], await Stored<CommunicationPacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal(["K1 MA00001", "K2 MA00002"], await Stored<CommunicationRelatedEntityPacket>(x => $"{x.Final.Communication.Id} {x.Final.RelatedTo.Id}"));
		Assert.Equal([$"K1 {CommunicationParticipatingPacketRole.Cc} fox@example.com", $"K1 {CommunicationParticipatingPacketRole.From} ann@example.com", $"K1 {CommunicationParticipatingPacketRole.To} c1@example.com",
			$"K2 {CommunicationParticipatingPacketRole.Cc} fox@example.com", $"K2 {CommunicationParticipatingPacketRole.From} ann@example.com", $"K2 {CommunicationParticipatingPacketRole.To} c2@example.com"],
			await Stored<CommunicationParticipatingEmailAddressPacket>(x => $"{x.Final.Communication.Id} {x.Final.Role} {x.Final.Participant.Email}"));
		Assert.Equal(["E-Mail,K1 MA00001 2021-03-01 Mail K1.msg", "E-Mail,K2 MA00002 2021-03-01 Mail K2.msg"], await Stored<DocumentFilePacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.File.Name}{x.Final.File.Extension}"));
		var Lead = Settings.MatterRefLeadingZeroPlusNextCharacter;
		Assert.Equal([$@"E-Mail,K1 /docs\{Lead}MA00001{1L.ToString(Settings.MatterRefNumberFormat)}/2021-03-01K1{Settings.EmailFileExtension}", $@"E-Mail,K2 /docs\{Lead}MA00002{2L.ToString(Settings.MatterRefNumberFormat)}/2021-03-01K2{Settings.EmailFileExtension}"],
			await Stored<DocumentFileVersionPacket>(x => $"{x.Final.DocumentFile.Id} {x.Final.Content.FromPath}"));
		Assert.Equal(["K1 E-Mail,K1", "K2 E-Mail,K2"], await Stored<CommunicationRelatedDocumentFilePacket>(x => $"{x.Final.Communication.Id} {x.Final.DocumentFile.Id}"));

		// The document types are document categories; the document agent turns no document into a
		// record (the only files are the e-mails' above).
		Assert.Equal(["dtDocumentType-LTR Letter", "dtDocumentType-MEMO Memo"], await Stored<DocumentCategoryPacket>(x => $"{x.Id} {x.Final.Subject}"));
	}

	[Fact]
	public async Task Events_BecomeEntriesByClassificationOrAlways()
	{
		// Calendar entries follow each event's own classification; every event becomes a task. The
		// events go through their own parser; the second one's stamp names 31 February and is dropped.
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Include_CalendarEntry = new() { Include = true },
			Include_TaskEntry = new() { Include = true },
			Convert_Event_To_TaskEntry = new() { Enabled = true, Value = RecordTypeConversion.Always },
		};
		var Database = new Database(Parsed<EventEntry>("""
			SELECT 'E1' AS U_ID, 1 AS PK, 'AB' AS who, 'MTG' AS what, '2021-05-06' AS Date_Scheduled, 'OFF' AS where_at, '' AS status, NULL AS f_aehmn, 0 AS f_aehhn, 2 AS f_aehpn,
				'20210501090000' AS stamp, 'Note E1' AS notes, 'AB' AS step, '2021-05-01' AS started, '' AS contact_id, '' AS matter_id
			UNION ALL SELECT 'E2', 2, 'AB', 'MTG', '2021-05-06', 'OFF', '', 60, 1, 2, '20210231090000', 'Note E2', 'AB', '2021-05-01', '', ''
			"""), Rows<LawCode>())
		{
			Connection = Options.Target_Database,
			SchemaDetector = new MainSchema { Connection = Options.Target_Database },
		};
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder => Builder.RegisterInstance(Database).As<LegacyDatabase>(),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<AbacusAgents.EventEntryAgent>()));

		using var Context = Store.Connect();
		var Calendar = Assert.Single(await Context.DbSet<CalendarEntryPacket>().ToListAsync());
		var Tasks = await Context.DbSet<TaskEntryPacket>().ToListAsync();
		Assert.Equal(2, Tasks.Count);
		Assert.Contains(Calendar.Id, Tasks.Select(x => x.Id));
	}
}
