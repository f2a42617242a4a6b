using System.Data;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Liberate.Agents;
using UniversalMigrator.Extract.Liberate.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Liberate;

namespace UniversalMigrator.Tests.Extract.Liberate;

/// <summary>
/// The Liberate extractor, every include on, through its engine's phase list, over a SQLite database
/// holding the tables of the practice area, stage, address, contact category membership, contact
/// item address and matter custom field value queries, and of the time entry query (one select list
/// that both the draft and the final reader run, here without its table hint); the rows of the
/// generated tables (contact address links, counties, countries) and of the item address types are
/// put in place of their caches, and every other kind in place of its reader: users, user
/// categories and their members, clients (queries naming the [dbo] schema, which SQLite has not), contacts and contact categories
/// (queries calling functions that SQLite has not), matters and their custom field definitions (a
/// stored procedure), fee earners, documents, their versions and categories (column names not in
/// this repository, or generated queries), the time entries' stages (a table hint that SQLite has
/// not). Unserved: client sources, which no agent reads.
/// </summary>
public sealed class ExtractLiberateTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"liberate-{Guid.NewGuid():N}.sqlite");
	private readonly string Cache = Directory.CreateTempSubdirectory("liberate-cache-").FullName;

	public ExtractLiberateTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = $"""
			CREATE TABLE trncomplete ({Trn.Replace("memo as description", "memo")});
			INSERT INTO trncomplete (transactid, transtype, clientcode, matcode, feeearnerid, memo, clientmatteracctid, transdate, activityid, uchargeout, unitsprtime, uchargeval)
				VALUES (300, 36, 'C1', 'M1', 1, 'Call', 11, '2024-03-01', 5, 200, 30, 100), (301, 35, 'C9', NULL, 2, 'Lost', 99, '2024-03-01', NULL, 200, 60, 200),
				(302, 35, 'C1', 'M2', 1, 'Letter', 11, '2024-03-01', NULL, 200, 120, 400);
			CREATE TABLE dmtype (TypCode, TypName);
			INSERT INTO dmtype VALUES ('CONV ', 'Conveyancing'), ('FAM', 'Family');
			CREATE TABLE dmstage2 (StaID, CseCode, StaName);
			INSERT INTO dmstage2 VALUES ('CONV', 'S1', 'Exchange'), ('FAM', 'S1', 'Hearing');
			CREATE TABLE xLayout (LayID, LayDescription);
			INSERT INTO xLayout VALUES (3, 'Home'), (4, 'Work');
			CREATE TABLE Address (Id, TypeId, SAO, PAO, Street, Locality, City, CountyId, CountryId, CompanyName, DX, Closed, PostalCode);
			INSERT INTO Address VALUES (40, 3, 'Flat 2', '', '1 High St', '', 'Leeds', 5, 0, '', '', 0, 'LS1 1AA'),
				(41, 4, '', 'Unit 9', '2 Mill Rd', '', 'York', 99, 0, 'Acme', '', 0, 'YO1 2BB');
			CREATE TABLE mdb_contactcategoryparticipation (contactid, contactcategoryid);
			INSERT INTO mdb_contactcategoryparticipation VALUES (71, 'VIP'), (70, 'VIP'), (70, 'PRESS'), (70, 'VIP');
			CREATE TABLE mdb_contactitemaddress (contactitemaddressid, contactid, itemaddresstypeid, displayvalue, rawvalue, displayorder);
			INSERT INTO mdb_contactitemaddress VALUES (1, 70, 1, '0113 111', '', 1), (2, 71, 2, '', '0113 222', 1), (3, 70, 3, 'a@x.uk', '', 2),
				(4, 71, 3, 'b@x.uk', '', 2), (5, 70, 4, 'x.uk', '', 3), (6, 71, 4, 'y.uk', '', 3), (7, 70, 99, 'lost', '', 4);
			CREATE TABLE ResMatterCFV (MatterId, FieldID, StringValue);
			INSERT INTO ResMatterCFV VALUES ('M1', 1, '2024-03-01'), ('M2', 1, '2024-04-02'), ('M2', 2, 'Blue'), ('M3', 1, NULL);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		Directory.Delete(Cache, true);
	}

	private sealed class Links : ContactPostalAddressCache
	{
		protected override async IAsyncEnumerable<ContactPostalAddress> GetValuesAsync()
		{
			yield return new() { Id = 7, ContactId = 70, PostalAddressId = 40, IsMailing = true, DisplayOrder = 1 };
			yield return new() { Id = 8, ContactId = 71, PostalAddressId = 41, IsMailing = false, DisplayOrder = 2 };
		}
	}

	private sealed class Counties : CountyCache
	{
		protected override async IAsyncEnumerable<County> GetValuesAsync()
		{
			yield return new() { Id = 5, Subject = "West Yorkshire", RefrerenceCode = "WY", CountryCode = "UK" };
			yield return new() { Id = 6, Subject = "North Yorkshire", RefrerenceCode = "NY", CountryCode = "UK" };
		}
	}

	private sealed class Types : ItemAddressTypeCache
	{
		protected override async IAsyncEnumerable<ItemAddressType> GetValuesAsync()
		{
			yield return new() { Id = 1, Kind = ItemAddressKind.Phone, Subject = "Work" };
			yield return new() { Id = 2, Kind = ItemAddressKind.Fax, Subject = "Home" };
			yield return new() { Id = 3, Kind = ItemAddressKind.Email, Subject = "Work" };
			yield return new() { Id = 4, Kind = ItemAddressKind.WebAddress, Subject = "Web" };
		}
	}

	private static readonly DateTime Day = new(2024, 3, 1);

	// The select list of the draft and final time entry queries (the same text in both).
	private const string Trn = "transactid, transtype, clientcode, matcode, loggedby, feeearnerid, fileref, aecode1, aecode2, aecode3, aecode1description, aecode2description, "
		+ "aecode3description, memo as description, [comment], clientmatteracctid, total, transdate, status, holdtype, activityid, paymentday, revisedivunits, billed, billid, "
		+ "uchargeout, chargeableunits, currencycode, notchargeable, unitsprtime, uchargeval, preborrowed, codetext124";

	/// <summary>
	/// Rows in place of the queries that this repository cannot run: the matters and their custom
	/// field definitions (stored procedures), the fee earners, document versions and entries (column
	/// names not in this repository), the document categories and their assignments (generated).
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		// The reader's own select list and parser, over SQLite.
		private static IAsyncEnumerable<T> Select<T>(string Connection, DatabaseConnectionType Type, string Query, CancellationToken Token)
			=> LegacyParser.ListAsync(Connection, Type, typeof(T).GetMethod("Parser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<T, DataReaderParserContext>>(), Query, Token);

		private static Module.Legacy.Matter Matter(string Id, string Area, string Client, string Subject, DateTime? Closed, string? Alternative) => new()
		{
			Id = Id, ReferenceCode = Id, PracticeAreaId = Area, ClientId = Client, Description = Subject, FeeEarnerId = 1, ArchivedCaseCode = null, MatterStageId = "S1", MatterStatusId = null,
			AlternativeReferenceCode = Alternative, Note_Reporting1 = null, Closed_At = Closed, Opened_At = Day, Note_RiskStatus = null, Note_CaseAlert = null,
			SupervisorUserId = "AL", UserUserId = "BO", OwnerUserId = "AL", Destroy_At = null, AccountingId = Id == "M1" ? 11 : null,
		};

		private static DocumentVersion Version(long Id, string Matter, string Client, string Path, long? File, string Name, string Extension) => new()
		{
			Id = Id, ClientId = Client, MatterId = Matter, ReferenceCode = $"D{Id}", Date = Day, SourcePath = Path, SourceFileId = File, FileName = Name, FileExtension = Extension, UserId = "AL",
		};

		private static User User(string Id, string First, string Last) => new()
		{
			Id = Id, ReferenceCode = Id, Password = "", DefaultRate = 100, PhoneNumber = "0113 9", PhoneNumberExtension = "", FirstName = First, Email = $"{Id.ToLowerInvariant()}@firm.uk", Initials = Id, Prefix = "",
			LastName = Last, Title = "Solicitor", UserName = Id.ToLowerInvariant(),
		};

		private static Module.Legacy.Client Client(string Id, string First, string Last, string Street, string[] Notes, string Phone, string Email, string Web, DateTime? Born, ClientType Type) => new()
		{
			Id = Id, ReferenceCode = Id, FirstName = First, LastName = Last, Initials = "", ReferenceCode2 = "", Address_Line1 = Street, Address_Line2 = "", Address_Line3 = "", Address_Line4 = "",
			Address_Line5 = "", Address_Line6 = "", Address_PostalCode = Street == "" ? "" : "LS1 1AA", Prefix = "", Title = First == "" ? "Acme Ltd" : "", QuickNotes = [.. Notes], ClientType = "", Phone_Home = Phone,
			Phone_Work = "", Phone_Fax = "", Type = Type, Email = Email, Phone_Mobile = "", Custom_DateOfBirth = Born, Custom_NationalInsuranceNumber = "", WebAddress = Web, Address_Dx = "", Phone_Direct = "",
			Custom_PassportNumber = "", Custom_DriversLicenseNumber = "",
		};

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => Rows(Matter("M1", "CONV", "C1", "Smith purchase", null, "ALT1"), Matter("M2", "FAM", "C2", "Jones divorce", Day.AddDays(5), null)) },
				{ (Connection, Type, Token) => Rows(
					new MatterCustomFieldDefinition { Id = ("CONV", 1), PracticeAreaId = "CONV", FieldId = 1, Subject = "Opened", FieldType = MatterCustomFieldDefinitionKind.Date, FieldLength = 0, PicklistItems = [] },
					new MatterCustomFieldDefinition { Id = ("FAM", 2), PracticeAreaId = "FAM", FieldId = 2, Subject = "Colour", FieldType = MatterCustomFieldDefinitionKind.Picklist, FieldLength = 0, PicklistItems = ["Blue", "Red"] }) },
				{ (Connection, Type, Token) => Rows(
					new FeeEarner { Id = 1, ReferenceCode = "AL", Prefix = "Ms", FirstName = "Ann", LastName = "Lee", PhoneNumber = "0113 1", Email = "ann@x.uk", Fax = "" },
					new FeeEarner { Id = 2, ReferenceCode = "BO", Prefix = "Mr", FirstName = "Bob", LastName = "Oak", PhoneNumber = "0113 2", Email = "bob@x.uk", Fax = "" }) },
				// The third version names no source at all (the mistake): it gives no document.
				{ (Connection, Type, Token) => Rows(Version(200, "M1", "C1", "", 900, "Lease", ".pdf"), Version(201, "", "C2", @"\\srv\docs\memo.docx", null, "Memo", ".docx"), Version(202, "M2", "C2", "", null, "Lost", ".txt")) },
				{ (Connection, Type, Token) => Rows(
					new DocumentVersionEntry { HistoryId = 1, DocumentId = 200, Revision = 1, Updated_At = Day },
					new DocumentVersionEntry { HistoryId = 2, DocumentId = 200, Revision = 2, Updated_At = Day.AddDays(1) }) },
				{ (Connection, Type, Token) => Rows(
					new DocumentCategory_Standard { Id = 1, ReferenceCode = "CORR", Subject = "Correspondence", DisplayOrder = 1, ParentCode = "" },
					new DocumentCategory_Standard { Id = 2, ReferenceCode = "LEASE", Subject = "Leases", DisplayOrder = 2, ParentCode = "CORR" }) },
				{ (Connection, Type, Token) => Rows(new DocumentCategory_Custom { Id = 3, ReferenceCode = "MINE", Subject = "My docs", DisplayOrder = 1, ParentCode = "" }) },
				{ (Connection, Type, Token) => Rows(new DocumentCategoryAssignment { DocumentVersionId = 200, DocumentCategoryCode = "LEASE" }, new DocumentCategoryAssignment { DocumentVersionId = 201, DocumentCategoryCode = "MINE" }) },
				{ (Connection, Type, Token) => Rows(User("AL", "Ann", "Lee"), User("BO", "Bob", "Oak")) },
				{ (Connection, Type, Token) => Rows(new UserCategory { Id = 1, Subject = "Partners", Description = "Equity" }, new UserCategory { Id = 2, Subject = "Staff", Description = "" }) },
				{ (Connection, Type, Token) => Rows(new UserCategoryParticipant { Id = 5, UserId = "AL", UserCategoryId = 1 }, new UserCategoryParticipant { Id = 6, UserId = "BO", UserCategoryId = 2 }) },
				// The company client has no names, no numbers and no date of birth (blank values give no records).
				{ (Connection, Type, Token) => Rows(
					Client("C1", "Sam", "Smith", "1 High St", ["Prefers calls", ""], "0113 5", "sam@x.uk", "smith.uk", Day.AddYears(-40), ClientType.Person),
					Client("C2", "", "", "", [], "", "", "", null, ClientType.Company)) },
				{ (Connection, Type, Token) => Rows(
					new Contact { Id = 70, Type = ContactType.Unknown, LastName = "Ray", FirstName = "Eve", Prefix = "Dr", Initials = "ER", MiddleName = "", Custom_DateOfBirth = Day.AddYears(-30),
						Custom_NationalInsuranceNumber = "AB123", Gender = "F", Job_Title = "Surveyor", Job_Description = "", Employer_Name = "Acme", Notes = "Met at fair", Custom_Nickname = "", Custom_SpouseName = "" },
					new Contact { Id = 71, Type = ContactType.Unknown, LastName = "Fox", FirstName = "Al", Prefix = "", Initials = "AF", MiddleName = "J", Custom_DateOfBirth = null,
						Custom_NationalInsuranceNumber = "", Gender = "", Job_Title = "", Job_Description = "", Employer_Name = "", Notes = "", Custom_Nickname = "Foxy", Custom_SpouseName = "" }) },
				{ (Connection, Type, Token) => Rows(new ContactCategory { Id = "VIP", ReferenceCode = "VIP", Subject = "Important", IsActive = true }, new ContactCategory { Id = "PRESS", ReferenceCode = "PRESS", Subject = "Press", IsActive = false }) },
				// Every completed row is read as a draft and as a final entry; the third draft was posted: it gives nothing; the second was deleted.
				{ (Connection, Type, Token) => Select<TimeActivityDraft>(Connection, Type, $"select {Trn} from trncomplete", Token) },
				{ (Connection, Type, Token) => Rows(
					new TimeActivityDraftStage { TimeActivityDraftId = 301, TransactionId = 1, Date = Day, Status = TimeActivityDraftStatus.Holding },
					new TimeActivityDraftStage { TimeActivityDraftId = 301, TransactionId = 2, Date = Day.AddDays(1), Status = TimeActivityDraftStatus.Deleted },
					new TimeActivityDraftStage { TimeActivityDraftId = 302, TransactionId = 3, Date = Day, Status = TimeActivityDraftStatus.Posted }) },
				{ (Connection, Type, Token) => Select<TimeActivityFinal>(Connection, Type, $"select {Trn} from trncomplete", Token) },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private sealed class Countries : CountryCache
	{
		protected override IAsyncEnumerable<Country> GetValuesAsync() => AsyncEnumerable.Empty<Country>();
	}

	private Module.MigrationEngineOptions Options => EngineRun.EveryInclude(new Module.MigrationEngineOptions
	{
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
	});

	[Fact]
	public async Task Extract_EveryInclude_ServesTheReadableKinds()
	{
		// A table the test does not make, or a generated query text, is an unserved query.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException,
			new Links { LegacyDb = null! }, new Counties { LegacyDb = null! }, new Countries { LegacyDb = null! }, new Types { LegacyDb = null! },
			new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];
		string M = MigrationDbContextTables.MatterPacket, C = MigrationDbContextTables.ContactPacket;

		// Users and fee earners, the user categories and their members.
		Assert.Equal(["FeeEarner,1 Ann Lee ann@x.uk 0113 1", "FeeEarner,2 Bob Oak bob@x.uk 0113 2", "User,AL Ann Lee al@firm.uk 0113 9", "User,BO Bob Oak bo@firm.uk 0113 9"],
			await Rows<UserPacket>(x => $"{x.Id} {x.Final.FirstName} {x.Final.LastName} {x.Final.Email} {x.Final.Phone}"));
		Assert.Equal(["1 Partners", "2 Staff"], await Rows<UserCategoryPacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal(["5 1 User,AL", "6 2 User,BO"], await Rows<UserCategoryParticipatingEntityPacket>(x => $"{x.Id} {x.Final.UserCategory.Id} {x.Final.Participant.Id}"));

		// Clients and contacts; the contact categories (an inactive one closed) and their members,
		// a repeated membership read once.
		Assert.Equal(["Client,C1 Sam Smith ", "Client,C2   Acme Ltd", "Contact,70 Eve Ray ", "Contact,71 Al Fox "], await Rows<ContactPacket>(x => $"{x.Id} {x.Final.FirstName} {x.Final.LastName} {x.Final.Title}"));
		Assert.Equal(["PRESS Press True", "VIP Important False"], await Rows<ContactCategoryPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Status == PacketStatus.Closed}"));
		Assert.Equal(["70,PRESS PRESS Contact,70", "70,VIP VIP Contact,70", "71,VIP VIP Contact,71"], await Rows<ContactCategoryParticipatingEntityPacket>(x => $"{x.Id} {x.Final.ContactCategory.Id} {x.Final.Participant.Id}"));

		// A client's own address (the company's blank one gives none); each linked address under its
		// contact, with its layout as subject, its county, and the county's country code where the
		// address names no country; a county id that is not known leaves county and country blank.
		Assert.Equal(["Client,C1 Client,C1  1 High St  LS1 1AA", "ContactPostalAddress,7 Contact,70 Home 1 High St Leeds LS1 1AA Flat 2 West Yorkshire UK",
			"ContactPostalAddress,8 Contact,71 Work 2 Mill Rd York YO1 2BB Acme  "],
			await Rows<PostalAddressPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Subject} {x.Final.Street1} {x.Final.City} {x.Final.PostalCode}{(x.Id.StartsWith("Client") ? "" : $" {x.Final.AttentionTo} {x.Final.County} {x.Final.Country}")}"));
		// A client's numbers and addresses; each item address by its type's kind, the raw value
		// standing in for a blank display value; one of an unknown type is dropped.
		Assert.Equal([$"Client,C1,Phone_Home Client,C1 0113 5 {PhoneAddressPacketKind.Phone}", $"ContactItemAddress,1 Contact,70 0113 111 {PhoneAddressPacketKind.Phone}",
			$"ContactItemAddress,2 Contact,71 0113 222 {PhoneAddressPacketKind.Fax}"], await Rows<PhoneAddressPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.PhoneNumber} {x.Final.Kind}"));
		Assert.Equal(["Client,C1,Phone_Work Client,C1 sam@x.uk", "ContactItemAddress,3 Contact,70 a@x.uk", "ContactItemAddress,4 Contact,71 b@x.uk"], await Rows<EmailAddressPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Value}"));
		Assert.Equal(["Client,C1,Phone_Work Client,C1 smith.uk", "ContactItemAddress,5 Contact,70 x.uk", "ContactItemAddress,6 Contact,71 y.uk"], await Rows<WebAddressPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Value}"));
		// A client's quick notes (a blank one gives none) and a contact's notes.
		Assert.Equal(["Client,C1,0 Client,C1 Prefers calls", "Contact,70 Contact,70 Met at fair"], await Rows<NotePacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Description.Text}"));

		// Practice areas and their stages; the handed matters under their clients, stages and
		// practice areas (a closed one deleted), their users and fee earner by role.
		Assert.Equal(["PracticeArea,CONV Conveyancing", "PracticeArea,FAM Family"], await Rows<PracticeAreaPacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal(["mm_mat_MatterStage,CONV,S1 Exchange", "mm_mat_MatterStage,FAM,S1 Hearing"], await Rows<MatterStagePacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal([$"{M},M1 M1 Smith purchase False Client,C1 PracticeArea,CONV mm_mat_MatterStage,CONV,S1", $"{M},M2 M2 Jones divorce True Client,C2 PracticeArea,FAM mm_mat_MatterStage,FAM,S1"],
			await Rows<MatterPacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Description} {x.Final.Status == PacketStatus.Deleted} {x.Final.ClientContact.Id} {x.Final.PracticeArea.Id} {x.Final.MatterStage.Id}"));
		Assert.Equal(["M1 FeeEarner,1 OriginatingAttorney", "M1 User,AL Conveyancer", "M1 User,AL SupervisingAttorney", "M1 User,BO Agent",
			"M2 FeeEarner,1 OriginatingAttorney", "M2 User,AL Conveyancer", "M2 User,AL SupervisingAttorney", "M2 User,BO Agent"],
			await Rows<MatterParticipatingEntityPacket>(x => $"{x.Final.Matter.Id[^2..]} {x.Final.Participant.Id} {x.Final.Participant.Role}"));

		// The handed field definitions (a picklist's kind is the preset table) and the picklist's
		// items; a date value is written as a date, a picklist value as its item; a value whose
		// field has no definition under its matter's practice area, or whose matter is unknown, is
		// not written; a null value is not read. The matter's alternative code, and the clients' and
		// contacts' fixed fields (blank ones give none), under their parents.
		Assert.Equal([$"MatterCustomFieldDefinitionPrefix,CONV,1 Opened {CustomFieldDefinitionPacketKind.Date}", $"MatterCustomFieldDefinitionPrefix,FAM,2 Colour {MigrationDbContextTables.CustomFieldPresetPacket}"],
			await Rows<CustomFieldDefinitionPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Kind}"));
		Assert.Equal(["MatterCustomFieldDefinitionPrefix,FAM,2 Blue", "MatterCustomFieldDefinitionPrefix,FAM,2 Red"], await Rows<CustomFieldPresetPacket>(x => $"{x.Final.CustomFieldDefinition.Id} {x.Final.Subject}"));
		Assert.Equal([
			$"Client,C1 {C},Birth_Date 1984-03-01T00:00:00.0000000", $"Contact,70 {C},Birth_Date 1994-03-01T00:00:00.0000000", $"Contact,70 {C},Employer_Name Acme",
			$"Contact,70 {C},Gender {C},Gender,F", $"Contact,70 {C},Job_Title Surveyor", $"Contact,70 {C},Tax_IdentificationNumber AB123",
			$"Contact,71 {C},Gender {LegacyGenderId.UnknownOrUndisclosed}", $"Contact,71 {C},Name_Nickname Foxy",
			$"{M},M1 MatterCustomFieldDefinitionPrefix,CONV,1 2024-03-01T00:00:00.0000000", $"{M},M1 {M},Custom_ReferenceCode ALT1",
			$"{M},M2 MatterCustomFieldDefinitionPrefix,FAM,2 MatterCustomFieldDefinitionPrefix,FAM,2,Blue"],
			await Rows<CustomFieldValuePacket>(x => $"{x.Final.Parent.Id} {x.Final.CustomFieldDefinition.Id} {x.Final.Value}"));

		// Time entries: the drafts by their latest stage (a posted one gives none, a deleted one is
		// deleted; a non-chargeable one is not billable) under their matter code, the finals under
		// the matter found by client and accounting id; a blank matter code, or a final whose
		// matter is not found, leaves the matter id's blank part.
		Assert.Equal(["FinalTimeActivity,300 False mm_mat_Matter,M1 FeeEarner,1 True 100 Call 00:30:00", "FinalTimeActivity,301 False mm_mat_Matter, . FeeEarner,2 True 200 Lost 01:00:00",
			"FinalTimeActivity,302 False mm_mat_Matter,M1 FeeEarner,1 True 400 Letter 02:00:00",
			"TimeActivityDraft,300 False mm_mat_Matter,M1 FeeEarner,1 False 100 Call 00:30:00", "TimeActivityDraft,301 True mm_mat_Matter, . FeeEarner,2 True 200 Lost 01:00:00"],
			await Rows<TimeActivityPacket>(x => $"{x.Id} {x.Final.Status == PacketStatus.Deleted} {x.Final.Parent.Id} {x.Final.User.Id} {x.Final.IsBillable} {x.Final.Total.Override:0.##} {x.Final.Description} {x.Final.Duration}"));

		// The standard document categories; a document with two revisions gives one file and two
		// versions, filed under its category's path, its content in the cache by its file id; one
		// without revisions is its own single version, under its custom category's folder but no
		// category, and (without a matter) under the matter id's blank part; one with no source
		// (the harmless mistake) gives nothing.
		Assert.Equal(["DocumentCategory,1 Correspondence", "DocumentCategory,2 Leases"], await Rows<DocumentCategoryPacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal([$"200 Lease {M},M1 /Correspondence/Leases/ DocumentCategory,2", $"201 Memo {M}, . /My docs/ "],
			await Rows<DocumentFilePacket>(x => $"{x.Id} {x.Final.File.Name} {x.Final.Parent.Id} {x.Final.Folder.RelativePath} {x.Final.DocumentCategory.Id}"));
		Assert.Equal(["200 1 900.pdf", "200 2 900.pdf", @"201 1 \\srv\docs\memo.docx"],
			await Rows<DocumentFileVersionPacket>(x => $"{x.Final.DocumentFile.Id} {x.Final.DisplayOrder} {(x.Final.Content.FromPath.StartsWith(Cache) ? Path.GetFileName(x.Final.Content.FromPath) : x.Final.Content.FromPath)}"));
	}
}
