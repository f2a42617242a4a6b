using System.Collections.Immutable;
using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using AbacusAgents = UniversalMigrator.Extract.Abacus.Agents;
using Module = UniversalMigrator.Extract.Abacus;
using Matter = UniversalMigrator.Extract.Abacus.Legacy.Matter;

namespace UniversalMigrator.Tests.Extract.Abacus;

/// <summary>
/// The Abacus extractor. The users, their groups and the custom field setup are read by the
/// module's own queries from a SQLite database the test builds (its schema is "main"); the
/// contacts, law codes, matters, relationships and events are read by queries whose table and
/// column names are not in this repository, so their rows are put in place of them.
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
			INSERT INTO operators VALUES ('AB', '2020-01-02', 'ann@example.com', 'Ann', '', 'Bell', '', 1), ('CD', '2020-01-03', '', 'Carl', '', 'Dunn', '', 0);
			CREATE TABLE user_gr (U_ID, PK, operator, Entry, Firm);
			INSERT INTO user_gr VALUES ('XL2', 1, 'AB', '2020-01-02', 'XL1'), ('XL1', 2, 'AB', '2020-01-02', 'XL2'), ('CD', 3, 'AB', '2020-01-02', 'XL2');
			CREATE TABLE CUSTFLDSTRUCTURE (CCCODE, COLTYPE, STDFILE, FIELDNAME, PICKLIST, SPELLING, DESCRIPTIO, CUSTOMVAL);
			INSERT INTO CUSTFLDSTRUCTURE VALUES (1, 'c', 'dtContacts', 'FAVORITE_COLOR', NULL, 'Favorite color', 'Color', NULL);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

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

	private static Contact Contact(string Id, string FirstName, string LastName, string Employer = "", ImmutableDictionary<string, string>? CustomValues = null) => new()
	{
		Id = Id, SafeId = Id, SpouseContact = null!, ReferenceCode = Id, Class1 = "", Class2 = "", Class3 = "",
		FirstName = FirstName, LastName = LastName, Job_Employer = Employer, Job_Title1 = "", Job_Title2 = "", Job_Role = "",
		EmailAddresses = [], PhoneNumbers = [], WebAddresses = [], Address_Line1 = "", Address_Line2 = "", Address_Line3 = "",
		Address_Line4 = "", Address_City = "", Address_Region = "", Address_PostalCode = "", Created_By = "AB",
		Created_At = new DateTime(2020, 1, 2), CustomValues = CustomValues ?? ImmutableDictionary<string, string>.Empty,
	};

	private static LawCode Code(string Type, string ReferenceCode, string Subject)
		=> new() { Id = $"{Type}-{ReferenceCode}", SafeId = $"{Type}-{ReferenceCode}", Type = Type, ReferenceCode = ReferenceCode, Subject = Subject };

	private static EventEntry Event(string Id, EventEntryType Type, params string[] Who) => new()
	{
		Id = Id, SafeId = Id, RecordType = Type, Priority = EventEntryPriority.Urgent, Who = [.. Who.Select(x => new WhoId { Id = x })],
		What = "MTG", Where = "", Status = "", Date_From = new DateTime(2021, 5, 6, 9, 0, 0), Date_Till = new DateTime(2021, 5, 6, 10, 0, 0),
		TimeStamp = null, Note = "", Created_By = "AB", Created_At = new DateTime(2021, 5, 1), ContactId = "C1", MatterId = "M1",
	};

	private async Task RunAsync(Module.MigrationEngineOptions Options, PolymorphicDatabaseInvoker[] Rows, params IMigrationEngineAction[] Agents)
	{
		Options = Options with
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		};
		var Database = new Database(Rows) { Connection = Options.Target_Database, SchemaDetector = new MainSchema { Connection = Options.Target_Database } };
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder => Builder.RegisterInstance(Database).As<LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(Agents));
	}

	[Fact]
	public async Task Extract_UsersContactsMattersAndEvents()
	{
		await RunAsync(new()
		{
			Include_User = new() { Include = true },
			Include_Contact = new() { Include = true },
			Include_ContactRelatedContact = new() { Include = true },
			Include_ContactCustomFieldDefinition = new() { Include = true },
			Include_ContactCustomFieldValue = new() { Include = true },
			Include_Matter = new() { Include = true },
			Include_MatterNote = new() { Include = true },
			Include_MatterParticipatingUser = new() { Include = true },
			Include_MatterParticipatingContact = new() { Include = true },
			Include_CalendarEntry = new() { Include = true },
			Include_CalendarEntryParticipatingUser = new() { Include = true },
			Include_TaskEntry = new() { Include = true },
			Include_CommunicationParticipatingEmailAddress = new() { Include = true },
			Detect_MatterClient_When_OnlyOneContactIsLinked = new() { Enabled = true },
		},
		[
			Rows(Contact("C1", "Dora", "Eck", Employer: "ACME", CustomValues: ImmutableDictionary<string, string>.Empty.Add("Favorite_Color", "Blue")), Contact("C2", "", "Acme")),
			Rows(Code("dtRelations", "PI", "Personal injury"), Code("dtLinked", "CL", "Client"), Code("dtWhat", "MTG", "Meeting")),
			Rows(new Matter
			{
				Id = "M1", SafeId = "M1", Description = "Eck v. Fox", Display_Number = "2021-1", Attorney = [new() { Id = "AB" }], Associate = [new() { Id = "XL1" }],
				Practice_Area = "PI", Court = "", Opened_At = new DateTime(2021, 1, 4), Closed_At = null, Created_At = null, Created_By = "AB",
				CustomValues = ImmutableDictionary<string, string>.Empty,
			}),
			Rows(new Relationship { Id = "R1", SafeId = "R1", ContactId = "C1", MatterId = "M1", RelationshipTypeId = "CL" }),
			Rows(new Note { Id = "N1", SafeId = "N1", PrimaryKey = 7, Description = "Called", ContactId = "C1", MatterId = "M1", When = new DateTime(2021, 2, 1), Author = "AB" }),
			Rows(Event("E1", EventEntryType.Appointment, "XL1")),
			Rows(new Communication
			{
				Id = "K1", SafeId = "K1", From = ["ann@example.com"], To = ["dora@example.com"], To_Extra = [], CC = ["fox@example.com"], BCC = [],
				Subject = "Hello", Body = "", ContactId = "C1", MatterId = "M1", Start_At = new DateTime(2021, 3, 1),
			}),
		],
		IMigrationEngineActions.InvokeAgent<AbacusAgents.UserAgent>(),
		IMigrationEngineActions.InvokeAgent<AbacusAgents.ContactAgent>(),
		IMigrationEngineActions.InvokeAgent<AbacusAgents.ContactEmployerAgent>(),
		IMigrationEngineActions.InvokeAgent<AbacusAgents.ContactCustomFieldDefinitionAgent>(),
		IMigrationEngineActions.InvokeAgent<AbacusAgents.ContactCustomFieldValueAgent>(),
		IMigrationEngineActions.InvokeAgent<AbacusAgents.MatterAgent>(),
		IMigrationEngineActions.InvokeAgent<AbacusAgents.MatterParticipatingContactAgent>(),
		IMigrationEngineActions.InvokeAgent<AbacusAgents.NoteAgent>(),
		IMigrationEngineActions.InvokeAgent<AbacusAgents.EventEntryAgent>(),
		IMigrationEngineActions.InvokeAgent<AbacusAgents.CommunicationAgent>());

		using var Context = Store.Connect();
		Assert.Equal([("AB", "Ann Bell", PacketStatus.Active), ("CD", "Carl Dunn", PacketStatus.Locked)],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName, x.Final.Status)).OrderBy(x => x.Id));
		// A contact without a first name is a company; the employer's name finds it ignoring case.
		Assert.Equal([(Frame.AggregateId("C1"), ContactPacketKind.Person), (Frame.AggregateId("C2"), ContactPacketKind.Company)],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Kind)).OrderBy(x => x.Id));
		var Employer = Assert.Single(await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync());
		Assert.Equal((Frame.AggregateId("C2"), "C1"), (Employer.Final.Parent.Id, Employer.Final.Child.Id));
		// The column set up in upper case and the contact's value in mixed case meet at one definition.
		var Definition = Assert.Single(await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync());
		Assert.Equal((CustomFieldDefinitionPacketKind.TextLine, "Favorite color"), (Definition.Final.Kind, Definition.Final.Subject));
		var Value = Assert.Single(await Context.DbSet<CustomFieldValuePacket>().ToListAsync());
		Assert.Equal((Definition.Id, "Blue"), (Value.Final.CustomFieldDefinition.Id, Value.Final.Value));

		// The only linked contact is the client; the attorney also originates, and the associate
		// group resolves through the nested groups to its one user.
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal(("C1", "2021-1", "dtRelations-PI"), (Matter.Final.ClientContact.Id, Matter.Final.ReferenceCode, Matter.Final.PracticeArea.Id));
		Assert.Equal([("AB", CustomFieldDefinitionPacketNames.OriginatingAttorney), ("AB", CustomFieldDefinitionPacketNames.ResponsibleAttorney), ("C1", "Client"), ("CD", CustomFieldDefinitionPacketNames.AssistingAttorney)],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.Participant.Role)).OrderBy(x => x.Id).ThenBy(x => x.Role));
		var Note = Assert.Single(await Context.DbSet<NotePacket>().ToListAsync());
		Assert.Equal(("7", Matter.Id), (Note.Id, Note.Final.Parent.Id));

		// The appointment is a calendar entry only, with the group's user taking part.
		var Entry = Assert.Single(await Context.DbSet<CalendarEntryPacket>().ToListAsync());
		Assert.Empty(await Context.DbSet<TaskEntryPacket>().ToListAsync());
		Assert.Equal("CD", Assert.Single(await Context.DbSet<CalendarEntryParticipatingEntityPacket>().ToListAsync()).Final.Participant.Id);
		Assert.Equal([(CommunicationParticipatingPacketRole.From, "ann@example.com"), (CommunicationParticipatingPacketRole.To, "dora@example.com"), (CommunicationParticipatingPacketRole.Cc, "fox@example.com")],
			(await Context.DbSet<CommunicationParticipatingEmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Role, x.Final.Participant.Email)).OrderBy(x => x.Role));
	}

	[Fact]
	public async Task Events_BecomeEntriesByClassificationOrAlways()
	{
		// Calendar entries follow each event's own classification; every event becomes a task.
		await RunAsync(new()
		{
			Include_CalendarEntry = new() { Include = true },
			Include_TaskEntry = new() { Include = true },
			Convert_Event_To_TaskEntry = new() { Enabled = true, Value = RecordTypeConversion.Always },
		},
		[Rows(Event("E1", EventEntryType.Appointment), Event("E2", EventEntryType.Event)), Rows<LawCode>()],
		IMigrationEngineActions.InvokeAgent<AbacusAgents.EventEntryAgent>());

		using var Context = Store.Connect();
		var Calendar = Assert.Single(await Context.DbSet<CalendarEntryPacket>().ToListAsync());
		var Tasks = await Context.DbSet<TaskEntryPacket>().ToListAsync();
		Assert.Equal(2, Tasks.Count);
		Assert.Contains(Calendar.Id, Tasks.Select(x => x.Id));
		// Urgent has no task priority of its own and becomes High.
		Assert.All(Tasks, x => Assert.Equal(TaskEntryPacketPriority.High, x.Final.Priority));
	}
}
