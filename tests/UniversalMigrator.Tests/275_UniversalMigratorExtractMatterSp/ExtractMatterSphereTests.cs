using System.Data;
using System.Reflection;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Legacy = UniversalMigrator.Extract.MatterSphere.Legacy;
using Module = UniversalMigrator.Extract.MatterSphere;

namespace UniversalMigrator.Tests.Extract.MatterSphere;

/// <summary>
/// The MatterSphere extractor through the engine's own phases with every include on, over a SQLite
/// database holding the tables whose queries are in the repository and that SQLite can run: the
/// contact links, phone numbers and postal addresses, and the document files by their query's own
/// select list (its NOLOCK hint left off). Rows are handed in place of the other readers:
/// branches, clients, matters, matter statuses and types, matters' contacts, folder trees, teams and
/// memberships, system directories, postal addresses and picklists read queries and columns from
/// text tables that are not in this repository (`SQL.Text`, `SQLStatements`, `Resource_MatterSphere`,
/// `a.bo`; there every column name is empty text, so two more branches and teams are rows of one
/// column of that name over SQLite, read by their own parsers); those of client and contact types,
/// contacts (with their person and company details), e-mail addresses, countries, departments,
/// document categories, users and user types are SQL Server's (NOLOCK, CONVERT, dbo.), which SQLite
/// does not run. A document's versions are read by a query that is only its WHERE and ORDER BY
/// clauses, which no database runs (its error expected), so no version, version note or content is
/// stored. The client status, document
/// folder and full version readers are listed but read by no agent.
/// </summary>
public sealed class ExtractMatterSphereTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"mattersphere-{Guid.NewGuid():N}.sqlite");

	public ExtractMatterSphereTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// The second phone number is of a type that no picklist names (the mistake): its kind is unknown, which the store keeps as a phone.
		Command.CommandText = """
			CREATE TABLE CONTACTREL (ContactID, RelatedContact, RelFlag, CREATE_DATE, CREATE_BY);
			INSERT INTO CONTACTREL VALUES (12, 34, 'EMP', NULL, 0), (34, 12, 'XYZ', NULL, 0);
			CREATE TABLE CONTACTPHONE (ContactId, PhoneNumberType, PhoneNumber, InfoType, DisplayOrder, Active);
			INSERT INTO CONTACTPHONE VALUES (12, 'FAX', '555-0101', 'HOME', 1, 1), (34, 'ZZZ', '555-0202', 'WORK', 2, 0);
			CREATE TABLE CONTACTPOSTAL (ContactId, PostalAddressId, InfoAddressType, DisplayOrder, Active);
			INSERT INTO CONTACTPOSTAL VALUES (12, 700, 'HOME', 1, 1), (34, 701, 'WORK', 1, 0);
			CREATE TABLE Files (fileId, clientId, fileMatterId, fileAssocId, fileBranchId, fwDocumentCategoryLookupId, fileDescription, fileRelativePath, fileLibraryFolderId, fileIsDeleted,
				fileArchived, fileExtension, fileVersionId, fileCreateBy, fileModifyBy, fileDateCreated, fileDateModified);
			INSERT INTO Files VALUES (800, 500, 900, 0, 1, 'C1', 'Lease', '800\Lease.docx', 1, 0, 0, 'docx', NULL, 101, 100, NULL, NULL),
				(801, 500, 901, 0, 1, 'c2', 'Claim form', '801\Claim form.pdf', 2, 0, 1, 'pdf', NULL, 101, 0, NULL, NULL);
			-- A branch without a manager and a team without a leader: NULL in the row (the ids read the same column, so theirs are 0).
			CREATE TABLE BRANCH (""); INSERT INTO BRANCH VALUES (100), (NULL);
			CREATE TABLE TEAM (""); INSERT INTO TEAM VALUES (101), (NULL);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private static readonly Guid Leases = Guid.Parse("0000000a-0000-0000-0000-000000000001"), Signed = Guid.Parse("0000000a-0000-0000-0000-000000000002"), Claims = Guid.Parse("0000000a-0000-0000-0000-000000000003");

	/// <summary>
	/// The legacy database with the test's rows in place of the readers that SQLite cannot run.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers();
			Sources.AddRange([
				Rows(Item(1, Legacy.PicklistItemTypes.ContactRelatedContactType, "emp", "Employer"), Item(2, Legacy.PicklistItemTypes.PhoneNumberType, "FAX", "fax"),
					Item(3, Legacy.PicklistItemTypes.InfoType, "HOME", "home"), Item(4, Legacy.PicklistItemTypes.InfoType, "WORK", "work"),
					Item(5, Legacy.PicklistItemTypes.InfoAddressType, "HOME", "home"), Item(6, Legacy.PicklistItemTypes.InfoAddressType, "WORK", "work"),
					Item(7, Legacy.PicklistItemTypes.Country, "US", "United States"), Item(8, Legacy.PicklistItemTypes.MarketingSource, "WEB", "Website"),
					Item(9, Legacy.PicklistItemTypes.MarketingSource, "REF", "Referral"), Item(10, Legacy.PicklistItemTypes.MatterStatus, "OPEN", "Open"),
					Item(11, Legacy.PicklistItemTypes.MatterFolder, "LEASE", "Leases"), Item(12, Legacy.PicklistItemTypes.MatterParticipatingContactType, "OPP", "Opponent"),
					Item(13, Legacy.PicklistItemTypes.Department, "LIT", "Litigation"), Item(14, Legacy.PicklistItemTypes.DocumentCategory, "c1", "Letters")),
				Rows(new Legacy.PostalAddress { Id = 700, Street1 = "1 Main St", Street2 = "", Street3 = "", City = "Springfield", Region = "IL", PostalCode = "62701", CountryId = 9, CountryName = "", Created_At = null, Updated_At = null, Created_By = null, Updated_By = null },
					new Legacy.PostalAddress { Id = 701, Street1 = "9 Mill Rd", Street2 = "Unit 4", Street3 = "", City = "Salem", Region = "OR", PostalCode = "97301", CountryId = null, CountryName = "USA", Created_At = null, Updated_At = null, Created_By = null, Updated_By = null }),
				Rows(new Legacy.Country { Id = 9, ReferenceCode = "US" }, new Legacy.Country { Id = 10, ReferenceCode = "GB" }),
				Parsed("SELECT * FROM BRANCH", new Legacy.Branch { Id = 1, ReferenceCode = "LDN", Subject = "London", Description = "Head office", ManagerUserId = 100 },
					new Legacy.Branch { Id = 2, ReferenceCode = "MAN", Subject = "Manchester", Description = "", ManagerUserId = null }),
				Parsed("SELECT * FROM TEAM", new Legacy.Team { Id = 10, ReferenceCode = "LIT", BranchId = 1, Specialization = "", LeaderUserId = 100, Created_At = null, Updated_At = null, Created_By = null, Updated_By = null },
					new Legacy.Team { Id = 11, ReferenceCode = "PROP", BranchId = 2, Specialization = "", LeaderUserId = 101, Created_At = null, Updated_At = null, Created_By = null, Updated_By = null }),
				Rows(new Legacy.TeamMembership { Id = (10, 101), TeamId = 10, UserId = 101 }, new Legacy.TeamMembership { Id = (11, 100), TeamId = 11, UserId = 100 }),
				Rows(User(100, "Ann Lee", "FEE", 1), User(101, "Bob Ray", "SEC", 2)),
				Rows(new Legacy.UserType { Id = "FEE", ReferenceCode = "FEE", IsActive = true }, new Legacy.UserType { Id = "SEC", ReferenceCode = "SEC", IsActive = false }),
				Rows(new Legacy.ClientType { Id = "IND", ReferenceCode = "IND", IsActive = true }, new Legacy.ClientType { Id = "ORG", ReferenceCode = "ORG", IsActive = true }),
				Rows(new Legacy.ContactType { Id = "p", ReferenceCode = "p", IsActive = true }, new Legacy.ContactType { Id = "c", ReferenceCode = "c", IsActive = false }),
				Rows(Contact(12, "p", "Cy Dow", "dow.test"), Contact(34, "c", "Dow Corp", "")),
				Rows(Person(12)),
				Rows(Company(34)),
				Rows(Email(12, "cy@dow.test", "HOME", true), Email(34, "info@dowcorp.test", "WORK", false)),
				Rows(new Legacy.Department { Id = "lit", ReferenceCode = "LIT", IsActive = true, Email = "lit@firm.test" }, new Legacy.Department { Id = "prop", ReferenceCode = "PROP", IsActive = true, Email = "" }),
				Rows(new Legacy.MatterType { Id = "CONV", ReferenceCode = "CONV", DepartmentId = "prop", IsActive = true }, new Legacy.MatterType { Id = "CLAIM", ReferenceCode = "CLAIM", DepartmentId = "lit", IsActive = false }),
				Rows(new Legacy.DocumentCategory { Id = "c1", ReferenceCode = "LETTER" }, new Legacy.DocumentCategory { Id = "c2", ReferenceCode = "FORM" }),
				Rows(Client(500, "C-500", "IND", "Cy Dow", 12, "WEB"), Client(501, "C-501", "ORG", "Dow Corp", 34, "")),
				Rows(Matter(900, 500, "M-1", "Purchase of 1 Main St", "CONV", "OPEN", 1), Matter(901, 501, "M-2", "Debt claim", "CLAIM", "STOP", 2)),
				Rows(Status(1, "OPEN", true), Status(2, "STOP", false)),
				Rows(Participant(1, 900, 12, "OPP"), Participant(2, 901, 34, "WIT")),
				Rows(new Legacy.MatterDocumentFolderTree { Id = 900, MatterId = 900, TreeXml = $"""<TreeView><node><node FolderCode="LEASE" FolderGUID="{Leases}"><node FolderCode="SIGNED" FolderGUID="{Signed}" /></node></node></TreeView>""" },
					new Legacy.MatterDocumentFolderTree { Id = 901, MatterId = 901, TreeXml = $"""<TreeView><node><node FolderCode="CLAIMS" FolderGUID="{Claims}" /></node></TreeView>""" }),
				Rows(new Legacy.SystemDirectory { Id = 1, BranchId = 1, ReferenceCode = "DOCS", FullPath = @"C:\Docs" }, new Legacy.SystemDirectory { Id = 2, BranchId = 2, ReferenceCode = "ARCH", FullPath = @"C:\Archive" }),
				Parsed<Legacy.DocumentFile>("SELECT [fileId], [clientId], [fileMatterId], [fileAssocId], [fileBranchId], LOWER([fwDocumentCategoryLookupId]) AS [DocumentCategoryId], [fileDescription], [fileRelativePath], [fileLibraryFolderId], [fileIsDeleted], [fileArchived], [fileExtension], [fileVersionId], [fileCreateBy], [fileModifyBy], [fileDateCreated], [fileDateModified] FROM [Files]"),
				]);
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private static PolymorphicDatabaseInvoker Rows<T>(params T[] Items) => new FuncPolymorphicDatabaseInvoker<T> { Delegate = (_, _, _) => Items.ToAsyncEnumerable() };

	/// <summary>
	/// The records handed in, then the rows of a query over the test's database read by the record's own parser.
	/// </summary>
	private static PolymorphicDatabaseInvoker Parsed<T>(string Query, params T[] Items) => new FuncPolymorphicDatabaseInvoker<T>
	{
		Delegate = (Connection, Type, Token) => Items.ToAsyncEnumerable().Concat(LegacyParser.ListAsync(Connection, Type,
			typeof(T).GetMethod("Parser", BindingFlags.NonPublic | BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<T, DataReaderParserContext>>(), Query, Token)),
	};

	private static Legacy.PicklistItem Item(long Id, string Type, string Code, string Subject) => new() { Id = Id, Type = Type, Code = Code, Culture = Legacy.Cultures.Default, Subject = Subject, HelpText = "", Description = "" };

	private static Legacy.User User(long Id, string Name, string Type, long Branch) => new()
	{
		Id = Id, Name_Full = Name, Name_Initials = Name[..1], Alias = "", User_ActiveDirectory = "", User_Sql = "", UserTypeId = Type, CcType = "", Email = $"{Id}@firm.test",
		WorksForUserId = 0, SecurityRoleId = "", BranchId = Branch, DepartmentId = Branch == 1 ? "lit" : "prop", Phone_Extension = "", Phone_Direct = "", Phone_Fax = "", IsActive = Branch == 1,
		Created_At = null, Updated_At = null, Created_By = null, Updated_By = null,
	};

	private static Legacy.Contact Contact(long Id, string Type, string Name, string Website) => new()
	{
		Id = Id, IsClient = true, ContactTypeId = Type, FullName = Name, DefaultAddressId = null, SpecialNote = "", IsApproved = Type == "p", Website = Website, MarketingSourceId = "REF",
		IdentificationMethod1Id = "", IdentificationMethod2Id = "", ShortName = "", UserId = null, Created_At = null, Updated_At = null, Created_By = 100, Updated_By = null,
	};

	private static Legacy.Contact_Person Person(long Id) => new()
	{
		Id = Id, Name_Prefix = "Ms", Name_Initials = "C", Name_First = "Cy", Name_Middle = "", Name_Last = "Dow", Name_Maiden = "Roe", MarriageStatusId = "", OccupationId = "",
		Birth_Date = null, Death_Date = null, Birth_Place = "", GenderId = "", Religion = "", Nationality = "", NationalInsuranceNumber = "", IdentificationType1Id = "", IdentificationType2Id = "",
		SpouseName1 = "", SpouseName2 = "", Ethnicity = null, Interest1Id = "", Interest2Id = "", Interest3Id = "", DisabilityId = "",
	};

	private static Legacy.Contact_Company Company(long Id) => new()
	{
		Id = Id, RegisteredName = "Dow Corporation Ltd", SecretaryName = "", RegisteredNumber = "0123", RegisteredNumber_VAT = "", RegisteredOfficeAddressId = null, BusinessActivity = "",
		Employee_Count = null, Branch_Count = null, Incorporation_Date = null, CompanyTypeId = "",
	};

	private static Legacy.ContactEmailAddress Email(long Contact, string Address, string Type, bool IsActive)
		=> new() { Id = (Contact, Address, Type), ContactId = Contact, EmailAddress = Address, InfoAddressTypeId = Type, DisplayOrder = 1, IsActive = IsActive };

	private static Legacy.Client Client(long Id, string Code, string Type, string Name, long DefaultContact, string MarketingSource) => new()
	{
		Id = Id, ReferenceCode = Code, ClientTypeId = Type, FullName = Name, SpecialNote = "", IsPreClient = false, BranchId = 1, FeeUserId = 100, StopReason = "",
		DefaultContactId = DefaultContact, DefaultAddressId = null, MarketingSourceId = MarketingSource, SourceUserId = null, SourceContactId = null, NickName = "", ClientStatusId = "",
		Created_At = null, Updated_At = null, Created_By = null, Updated_By = null,
	};

	private static Legacy.MatterStatus Status(long Id, string Code, bool CanRecordTime) => new()
	{
		Id = Id, ReferenceCode = Code, Can_CreateTimeEntry = CanRecordTime, Can_ModifyDocuments = true, Can_CreateApp = true, Can_CreateAssociations = true, Can_ManageTasks = true,
		Created_At = null, Updated_At = null, Created_By = null, Updated_By = null,
	};

	private static Legacy.Matter Matter(long Id, long ClientId, string Code, string Subject, string Type, string Status, long Branch) => new()
	{
		Id = Id, ClientId = ClientId, ReferenceCode = Code, Subject = Subject, ResponsibleUserId = 100, PrincipalUserId = null, ManagerUserId = 101, DepartmentId = "lit", BranchId = Branch,
		MatterTypeId = Type, MarketingSourceId = "", MatterStatusId = Status, Closed_At = null, Closed_By = null, Notes = "", ExternalNotes = "", ConflictNotes = "", Source = "",
		SourceContactId = null, SourceUserId = null, Archived_At = null, Archived_Reference = "", Destroyed_At = null, NickName = "", AlertNote = "",
		Created_At = null, Updated_At = null, Created_By = null, Updated_By = null,
	};

	private static Legacy.MatterParticipatingContact Participant(long Id, long Matter, long Contact, string Type) => new()
	{
		Id = Id, MatterId = Matter, ContactId = Contact, MatterParticipatingContactTypeId = Type, Created_At = null, Created_By = null, Updated_At = null, Updated_By = null,
	};

	[Fact]
	public async Task Extract_EveryKind_FromTheDatabaseAndTheRowsHandedIn()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException && x.StackTrace?.Contains("GetVersionTreeAsync") == true, new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];

		// The branches are offices, with their manager users (a branch without one, handed or NULL in
		// the row, has no link; that row's texts are NULL too, so only its id is asserted); the users,
		// clients and matters are in the office of their branch.
		Assert.Equal(["Branch,0", "Branch,1 LDN London", "Branch,100 100 100", "Branch,2 MAN Manchester"], await Rows<OfficePacket>(x => x.Id is "Branch,0" ? x.Id : $"{x.Id} {x.Final.ReferenceCode} {x.Final.Subject}"));
		Assert.Equal(["Branch,1 Branch,1 User,100", "Branch,1 Client,500 Client,500", "Branch,1 Client,501 Client,501", "Branch,1 Matter,900 Matter,900", "Branch,1 User,100 User,100",
			"Branch,100 Branch,100 User,100", "Branch,2 Matter,901 Matter,901", "Branch,2 User,101 User,101"], await Rows<OfficeParticipatingEntityPacket>(x => $"{x.Final.Office.Id} {x.Id} {x.Final.Participant.Id}"));
		Assert.Equal([$"User,100 Ann Lee 100@firm.test {PacketStatus.Enabled}", $"User,101 Bob Ray 101@firm.test {PacketStatus.Disabled}"], await Rows<UserPacket>(x => $"{x.Id} {x.Final.FullName} {x.Final.Email} {x.Final.Status}"));

		// The teams, departments and user types are user categories (a team or department named by
		// the department picklist, an inactive type disabled); each team's leader (a team whose leader
		// is NULL in the row has none) and members, and each user's department and type, take part in them.
		Assert.Equal(["Department,lit LIT Litigation", "Department,prop PROP ", "Team,0", "Team,10 LIT Litigation", "Team,101 101 ", "Team,11 PROP ", $"UserType,FEE FEE {PacketStatus.Enabled}", $"UserType,SEC SEC {PacketStatus.Disabled}"],
			await Rows<UserCategoryPacket>(x => x.Id is "Team,0" ? x.Id : $"{x.Id} {x.Final.ReferenceCode} {(x.Id.StartsWith("UserType") ? x.Final.Status : x.Final.Subject)}"));
		Assert.Equal(["Department,lit User,100 ", "Department,prop User,101 ", "Team,10 User,100 Manager", "Team,10 User,101 ", "Team,101 User,101 Manager", "Team,11 User,100 ", "Team,11 User,101 Manager",
			"UserType,FEE User,100 ", "UserType,SEC User,101 "], await Rows<UserCategoryParticipatingEntityPacket>(x => $"{x.Final.UserCategory.Id} {x.Final.Participant.Id} {x.Final.Participant.Role}"));

		// Clients and contacts are contacts (a person with its name parts, a company by its full
		// name), each in the category of its client or contact type; the person's web address.
		Assert.Equal(["Client,500 Client C-500 Cy Dow", "Client,501 Client C-501 Dow Corp", "Contact,12 Person Ms Cy Dow", $"Contact,34 {ContactPacketKind.Company} Dow Corp"],
			await Rows<ContactPacket>(x => $"{x.Id} {x.Final.Kind} {(x.Final.Kind == ContactPacketKind.Person ? $"{x.Final.Prefix} {x.Final.FirstName} {x.Final.LastName}" : x.Final.ReferenceCode is { Length: > 0 } Code ? $"{Code} {x.Final.FullName}" : x.Final.FullName)}"));
		Assert.Equal(["ClientType,IND", "ClientType,ORG", "ContactType,c", "ContactType,p"], await Rows<ContactCategoryPacket>(x => x.Id));
		Assert.Equal(["ClientType,IND Client,500", "ClientType,ORG Client,501", "ContactType,c Contact,34", "ContactType,p Contact,12"],
			await Rows<ContactCategoryParticipatingEntityPacket>(x => $"{x.Final.ContactCategory.Id} {x.Final.Participant.Id}"));
		Assert.Equal(["Contact,12 dow.test"], await Rows<WebAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"));

		// Custom field values under the fixed definitions: a client's primary point of contact is
		// its default contact; a marketing source or matter status that the picklist names is its
		// preset (a status it does not name gives none); a person's maiden name, a company's
		// registered name and number. The picklist's marketing sources and matter status are presets.
		var Definitions = await Rows<CustomFieldDefinitionPacket>(x => x.Id);
		Assert.Equal(44, Definitions.Count);
		string Field(string Table, string Name) => Module.Agents.AgentExtensions.GetStaticCustomFieldDefinitionId(Table, Name);
		string Contact = MigrationDbContextTables.ContactPacket, Matter = MigrationDbContextTables.MatterPacket;
		Assert.Equal([$"Client,500 {Field(Contact, CustomFieldDefinitionPacketNames.Marketing_Source)} PicklistItem,8,marketingSource,{Contact}",
			$"Client,500 {Field(Contact, CustomFieldDefinitionPacketNames.PrimaryPointOfContact)} Contact,12", $"Client,501 {Field(Contact, CustomFieldDefinitionPacketNames.PrimaryPointOfContact)} Contact,34",
			$"Contact,12 {Field(Contact, CustomFieldDefinitionPacketNames.Marketing_Source)} PicklistItem,9,marketingSource,{Contact}", $"Contact,12 {Field(Contact, CustomFieldDefinitionPacketNames.Name_Maiden)} Roe",
			$"Contact,34 {Field(Contact, CustomFieldDefinitionPacketNames.Company_RegistrationName)} Dow Corporation Ltd", $"Contact,34 {Field(Contact, CustomFieldDefinitionPacketNames.Company_RegistrationNumber)} 0123",
			$"Contact,34 {Field(Contact, CustomFieldDefinitionPacketNames.Marketing_Source)} PicklistItem,9,marketingSource,{Contact}", $"Matter,900 {Field(Matter, CustomFieldDefinitionPacketNames.Custom_Status)} PicklistItem,10,MatterStatus,{Matter}"],
			await Rows<CustomFieldValuePacket>(x => $"{x.Final.Parent.Id} {x.Final.CustomFieldDefinition.Id} {x.Final.Value}"));
		Assert.Equal([$"PicklistItem,10,MatterStatus,{Matter} {Field(Matter, CustomFieldDefinitionPacketNames.Custom_Status)} Open",
			$"PicklistItem,8,marketingSource,{Contact} {Field(Contact, CustomFieldDefinitionPacketNames.Marketing_Source)} Website", $"PicklistItem,8,marketingSource,{Matter} {Field(Matter, CustomFieldDefinitionPacketNames.Marketing_Source)} Website",
			$"PicklistItem,9,marketingSource,{Contact} {Field(Contact, CustomFieldDefinitionPacketNames.Marketing_Source)} Referral", $"PicklistItem,9,marketingSource,{Matter} {Field(Matter, CustomFieldDefinitionPacketNames.Marketing_Source)} Referral"],
			await Rows<CustomFieldPresetPacket>(x => $"{x.Id} {x.Final.ParentCustomFieldPreset.Id} {x.Final.Subject}"));
		Assert.Subset(Definitions.ToHashSet(), (await Rows<CustomFieldValuePacket>(x => x.Final.CustomFieldDefinition.Id)).Concat(await Rows<CustomFieldPresetPacket>(x => x.Final.ParentCustomFieldPreset.Id)).ToHashSet());

		// Contact links (an unknown link type keeps its code as the role), phone numbers (the
		// unknown kind stored as a phone), e-mail and postal addresses (the country is the
		// picklist's name of the address's country, else the address's own), located by the
		// picklist's name of their type (in lower case: the store's parsing of locations and kinds
		// keeps case, so "Home" would not parse).
		Assert.Equal(["Contact,12 Contact,34 Employer", "Contact,34 Contact,12 XYZ"], await Rows<ContactRelatedEntityPacket>(x => $"{x.Final.Parent.Id} {x.Final.Child.Id} {x.Final.Child.Role}"));
		Assert.Equal([$"Contact,12 555-0101 {PhoneAddressPacketKind.Fax} {AddressPacketLocation.Home} {PacketStatus.Normal}", $"Contact,34 555-0202 {PhoneAddressPacketKind.Phone} {AddressPacketLocation.Work} {PacketStatus.Deleted}"],
			await Rows<PhoneAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.PhoneNumber} {x.Final.Kind} {x.Final.Location} {x.Final.Status}"));
		Assert.Equal([$"Contact,12 cy@dow.test {AddressPacketLocation.Home} {PacketStatus.Normal}", $"Contact,34 info@dowcorp.test {AddressPacketLocation.Work} {PacketStatus.Deleted}"],
			await Rows<EmailAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value} {x.Final.Location} {x.Final.Status}"));
		Assert.Equal([$"Contact,12 1 Main St  Springfield United States {AddressPacketLocation.Home} {PacketStatus.OK}", $"Contact,34 9 Mill Rd Unit 4 Salem USA {AddressPacketLocation.Work} {PacketStatus.MarkedForDeletion}"],
			await Rows<PostalAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Street1} {x.Final.Street2} {x.Final.City} {x.Final.Country} {x.Final.Location} {x.Final.Status}"));

		// A matter is its client's, in its type's practice area under the type's department; a
		// status that records no time makes it invalid. Its responsible and managing users and its
		// contacts (the role the picklist's name, else the code) take part.
		Assert.Equal([$"Matter,900 M-1 Client,500 MatterType,CONV {PacketStatus.Active}", $"Matter,901 M-2 Client,501 MatterType,CLAIM {PacketStatus.Invalid}"],
			await Rows<MatterPacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.ClientContact.Id} {x.Final.PracticeArea.Id} {x.Final.Status}"));
		Assert.Equal(["Department,lit  Litigation", "Department,prop  ", $"MatterType,CLAIM Department,lit {PacketStatus.Archived}", $"MatterType,CONV Department,prop {PacketStatus.Live}"],
			await Rows<PracticeAreaPacket>(x => $"{x.Id} {x.Final.ParentPracticeArea.Id} {(x.Id.StartsWith("MatterType") ? x.Final.Status : x.Final.Subject)}"));
		Assert.Equal(["Matter,900 Contact,12 Opponent", "Matter,900 User,100 ResponsibleAttorney", "Matter,900 User,101 Manager", "Matter,901 Contact,34 WIT", "Matter,901 User,100 ResponsibleAttorney", "Matter,901 User,101 Manager"],
			await Rows<MatterParticipatingEntityPacket>(x => $"{x.Final.Matter.Id} {x.Final.Participant.Id} {x.Final.Participant.Role}"));

		// Document categories (named by the picklist by their id), each matter's folder tree (a
		// folder named by the picklist, else by its code) and its document files, at the root: their
		// query selects no folder.
		Assert.Equal(["DocumentCategory,c1 LETTER Letters", "DocumentCategory,c2 FORM "], await Rows<DocumentCategoryPacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Subject}"));
		Assert.Equal(["Matter,900 /Leases/", "Matter,900 /Leases/SIGNED/", "Matter,901 /CLAIMS/"], await Rows<DocumentFolderPacket>(x => $"{x.Final.Parent.Id} {x.Final.Folder.RelativePath}"));
		Assert.Equal([$"DocumentFile,800 Matter,900 / Lease docx DocumentCategory,c1 {PacketStatus.Active} User,101", $"DocumentFile,801 Matter,901 / Claim form pdf DocumentCategory,c2 {PacketStatus.Archived} User,101"],
			await Rows<DocumentFilePacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Folder.RelativePath} {x.Final.File.Name} {x.Final.File.Extension} {x.Final.DocumentCategory.Id} {x.Final.Status} {x.Final.Created.OnBehalfOf.Id}"));
		Assert.Empty(await Rows<DocumentFileVersionPacket>(x => x.Id));
	}
}
