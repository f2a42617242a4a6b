using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.InsZoom;
using Legacy = UniversalMigrator.Extract.InsZoom.Legacy;

namespace UniversalMigrator.Tests.Extract.InsZoom;

/// <summary>
/// The InsZoom extractor through its engine's phases. Its queries and column names are in text
/// tables that are not in this repository, so the test hands rows to the database in place of
/// those queries: companies, student and petition types, document categories and matter stages;
/// every other kind (users, user categories, offices, firm setup, documents and their images, the
/// other presets, contacts, intakes, custom values, languages, relations, matters and their
/// relations, tasks, notes and communications) gets none and stays unserved.
/// </summary>
public sealed class ExtractInsZoomTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private static Legacy.Company Company(string Id, bool IsActive, DateTime? Deleted, string AdminFirstName) => new()
	{
		Id = Id, IsActive = IsActive, Date_Deleted = Deleted, Title = "", FullName = $"Firm {Id}", FirstName = "", MiddleName = "", LastName = "",
		Email = $"office@{Id}.test", Email_Billing = "", Note_Billing = "", Custom_Contact_Agreed = false, Custom_Contact_NickName = "",
		Admin_Salutation = "", Admin_FirstName = AdminFirstName, Admin_MiddleName = "", Admin_LastName = AdminFirstName == "" ? "" : "Lee", Admin_Title = "", Admin_Email = "", Admin_Nickname = AdminFirstName == "" ? "" : $"{AdminFirstName} Lee",
		Created_At = null, Created_By = "", Updated_At = null, Updated_By = "",
	};

	/// <summary>
	/// Answers every reader with the test's rows (none where the test gives none), in place of the
	/// readers' queries.
	/// </summary>
	private sealed class Database(params PolymorphicDatabaseInvoker[] Rows) : Module.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers();
			Sources.AddRange(Rows);
			Sources.AddRange([Rows<Legacy.Communication>(), Rows<Legacy.CommunicationAccounting>(), Rows<Legacy.Company>(), Rows<Legacy.Contact>(), Rows<Legacy.ContactCustomValue>(), Rows<Legacy.ContactPreferredLanguage>(),
				Rows<Legacy.ContactPreferredLanguagePreset>(), Rows<Legacy.ContactReferralSourcePreset>(), Rows<Legacy.ContactRelatedContact>(), Rows<Legacy.ContactRelatedHousehold>(),
				Rows<Legacy.ContactRelatedSponsor>(), Rows<Legacy.ContactRelatedUser>(), Rows<Legacy.Document>(), Rows<Legacy.DocumentCategory>(), Rows<Legacy.DocumentImage>(),
				Rows<Legacy.FirmSetup>(), Rows<Legacy.Intake>(), Rows<Legacy.MaritalStatusPreset>(), Rows<Legacy.Matter>(), Rows<Legacy.MatterCommunication>(),
				Rows<Legacy.MatterRelatedApplicant>(), Rows<Legacy.MatterRelatedCompany>(), Rows<Legacy.MatterRelatedManager>(), Rows<Legacy.MatterStage>(),
				Rows<Legacy.MatterTaskEntry>(), Rows<Legacy.NoteItem>(), Rows<Legacy.Office>(), Rows<Legacy.PetitionTypePreset>(), Rows<Legacy.ReceiptStatusPreset>(),
				Rows<Legacy.StudentTypePreset>(), Rows<Legacy.TaskEntry>(), Rows<Legacy.User>(), Rows<Legacy.UserCategory>()]);
			return Sources;
		}
	}

	private static PolymorphicDatabaseInvoker Rows<T>(params T[] Items)
		=> new FuncPolymorphicDatabaseInvoker<T> { Delegate = (_, _, _) => Items.ToAsyncEnumerable() };

	[Fact]
	public async Task Extract_TheKindsHandedIn()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = "Data Source=:memory:", ConnectionType = DatabaseConnectionType.Sqlite },
		});
		var Database = new Database(
			Rows(Company("A", true, null, "Kim"), Company("B", false, null, ""), Company("C", true, new(2020, 1, 2), "")),
			// The second student type has no id: it makes no preset.
			Rows(new Legacy.StudentTypePreset { Id = "F1", Subject = "F-1 Student" }, new Legacy.StudentTypePreset { Id = "", Subject = "" }, new Legacy.StudentTypePreset { Id = "M1", Subject = "M-1 Student" }),
			Rows(new Legacy.PetitionTypePreset { Id = "H1B", Subject = "H-1B Worker", Description = "Specialty work", Note = "", CountryId = "US", VisaProcessTime = "", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" },
				new Legacy.PetitionTypePreset { Id = "L1", Subject = "L-1 Transfer", Description = "", Note = "", CountryId = "US", VisaProcessTime = "", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" }),
			Rows(new Legacy.DocumentCategory { Id = "D1", Subject = "Passport", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" },
				new Legacy.DocumentCategory { Id = "D2", Subject = "Visa", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" }),
			Rows(new Legacy.MatterStage { Id = "S1", Subject = "Filed", Country_Id = "US", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" },
				new Legacy.MatterStage { Id = "S2", Subject = "Approved", Country_Id = "CA", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" }))
		{ Connection = Options.Target_Database };

		await EngineRun.RunAsync(Options, Store, new RunLog(), Database);

		using var Context = Store.Connect();
		var Contacts = await Context.DbSet<ContactPacket>().ToListAsync();
		// Each firm is an organisation; a deletion date outranks the active flag, and only an
		// inactive firm is suspended. Only a firm whose admin has a name gets an admin person, under
		// the admin's nickname.
		Assert.Equal([("Firm A", ContactPacketKind.Organization, PacketStatus.Active), ("Firm B", ContactPacketKind.Organization, PacketStatus.Suspended),
			("Firm C", ContactPacketKind.Organization, PacketStatus.Deleted), ("Kim Lee", ContactPacketKind.Person, PacketStatus.Active)],
			Contacts.Select(x => (x.Final.FullName, x.Final.Kind, x.Final.Status)).Order());

		// The admin works for the firm.
		var Firm = Contacts.Single(x => x.Final.FullName == "Firm A").Id;
		var Admin = Contacts.Single(x => x.Final.Kind == ContactPacketKind.Person).Id;
		var Link = Assert.Single(await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync());
		Assert.Equal((Firm, Admin), (Link.Final.Parent.Id, Link.Final.Child.Id));

		// The student types become presets of a contact field, the petition types of a matter field.
		var Presets = (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Where(x => x.Final.Subject.EndsWith("Student") || x.Final.ReferenceCode == "US").ToList();
		Assert.Equal([("F-1 Student", ""), ("H-1B Worker", "US"), ("L-1 Transfer", "US"), ("M-1 Student", "")], Presets.Select(x => (x.Final.Subject, x.Final.ReferenceCode)).Order());
		Assert.Equal(2, Presets.Select(x => (x.Final.ReferenceCode, x.Final.CustomFieldDefinition.Id)).Distinct().Count());

		// Beside the built-in images category, whose id is in a text table not in the repository.
		Assert.Equal(["", "Passport", "Visa"], (await Context.DbSet<DocumentCategoryPacket>().ToListAsync()).Select(x => x.Final.Subject).Order());
		Assert.Equal([("Approved", "CA"), ("Filed", "US")], (await Context.DbSet<MatterStagePacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.ReferenceCode)).Order());
	}
}
