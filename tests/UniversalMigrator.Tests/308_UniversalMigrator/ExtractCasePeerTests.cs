/*
 * Runs the case-management extractor end to end. The signed-in Client sends every request through
 * an HttpMessageHandler that answers from a fixed route table, and the tests then read each packet
 * kind back from the store. List requests get one JSON page each. Download requests get a Location
 * header pointing at a blob host, which answers with its own path, and that text becomes the
 * cached file content. Each test builds fresh options around a temp cache directory owned by the
 * class.
 */
using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Folder;
using CasePeerOptions = UniversalMigrator.Extract.CasePeer.MigrationEngineOptions;
using TestStore = UniversalMigrator.Tests.Agents.TestStore;

namespace UniversalMigrator.Tests.Extract.CasePeer;

/// <summary>
/// The case-management extractor, as its engine joins its agents with every include on, against an
/// in-memory stand-in for the service (on the signed-in client's own sender): two of each list the
/// agents read (workers, clients, contacts and their types, defendants and theirs, cases with their
/// notes, tasks, reminders, photos and document trees, and the lists kept as custom objects).
/// </summary>
public sealed class ExtractCasePeerTests : IDisposable
{
	/// <summary>
	/// xUnit makes a new instance for each test and disposes it afterwards, so tests never share
	/// store rows.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// Handed to the extractor as its content cache path; Dispose deletes it together with anything
	/// the run left in it.
	/// </summary>
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-casepeer-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Builds a single reference: Ref("l1") gives {"data":{"id":"l1"}}. In a triple-dollar raw
	/// string only triple braces interpolate, so the JSON's own braces stay literal.
	/// </summary>
	private static string Ref(string Id) => $$$"""{"data":{"id":"{{{Id}}}"}}""";

	/// <summary>
	/// Builds a to-many reference: Refs("w1", "w2") gives {"data":[{"id":"w1"},{"id":"w2"}]}, and
	/// no ids give an empty array.
	/// </summary>
	private static string Refs(params string[] Ids) => $$"""{"data":[{{string.Join(",", Ids.Select(x => $$"""{"id":"{{x}}"}"""))}}]}""";

	/// <summary>
	/// Joins attributes and relationships, both already JSON objects, into one list item.
	/// Relationships default to an empty object, so every item carries the key.
	/// </summary>
	private static string Item(string Id, string Attributes, string Relationships = "{}") => $$$"""{"id":"{{{Id}}}","attributes":{{{Attributes}}},"relationships":{{{Relationships}}}}""";

	/// <summary>
	/// Gives ids Prefix1 and Prefix2, each with a lowercase name and a capitalised display_name.
	/// The expected subjects show which field each kind reads: contact and defendant types end in
	/// "One", expert witness types and languages in "one".
	/// </summary>
	private static string Named(string Prefix) => string.Join(",", Item($"{Prefix}1", $$"""{"name":"{{Prefix}} one","display_name":"{{Prefix}} One"}"""), Item($"{Prefix}2", $$"""{"name":"{{Prefix}} two","display_name":"{{Prefix}} Two"}"""));

	/// <summary>
	/// Answers like the service's list pages (one page each); a download answers with the address of
	/// the file's bytes. Photo p3 belongs to no case, a mistake the photo agent passes over.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		/// <summary>
		/// Every list answer is a single page whose next link is null.
		/// </summary>
		private static string Page(params string[] Items) => $$$"""{"data":[{{{string.Join(",", Items)}}}],"links":{"next":null}}""";

		/// <summary>
		/// Chooses a body by host and by path with its leading slash removed. Query filters pick
		/// between routes that share a path.
		/// </summary>
		private static string Answer(Uri Uri)
		{
			var Query = System.Web.HttpUtility.ParseQueryString(Uri.Query);
			// folder_id__isnull only has to be present; its value is never read. For example, the
			// folder route with case_id__is=c1 and that filter gives f1, and the one with
			// folder_id__is=f1 gives f2.
			var (Case, Folder, AtRoot) = (Query["case_id__is"], Query["folder_id__is"], Query["folder_id__isnull"] is not null);
			// Arms are tried in order, so guarded routes must stay above the catch-all. The blob
			// host echoes its path: /complaint answers "complaint", which the version assertions
			// read back. Any unlisted path, such as root-level files of c1, answers an empty page.
			return (Uri.Host, Uri.AbsolutePath[1..]) switch
			{
				("blob.test", var Path) => Path,
				(_, "Case.Worker.CaseWorkerJson.json") => Page(
					Item("w1", """{"firstname":"Ann","lastname":"Lee","email":"ann@firm.example","is_active":true}"""),
					Item("w2", """{"firstname":"Cal","lastname":"Fox","email":"cal@firm.example","is_active":false}""")),
				(_, "Client.ClientJson.json") => Page(
					Item("k1", """{"FirstName":"John","LastName":"Smith","Email":"john@smith.test","Phone1":"555-0101","Phone1-Type":"Cell","Phone2":"X","PreferredPhone":"1","AddressType1":"Home","Street1Address1":"1 Main St","AddressCity1":"Springfield","AddressState1":"IL","Zip1":"62701","Gender":"M"}""", $$"""{"Language":{{Ref("l1")}}}"""),
					Item("k2", """{"FirstName":"Mary","LastName":"Major","Email":"mary@major.test"}""")),
				(_, "Contact.ContactJson.json") => Page(
					Item("ct1", """{"firstname":"Bob","lastname":"Roe","company":"Roe Clinic","physical_location_name":"Clinic","physical_street1":"2 Elm St","physical_city":"Salem","physical_phone":"555-0201","physical_website":"roe.test","physical_email":"bob@roe.test","contactnote":"<p>Treats the client</p>"}""", $$"""{"contact_type":{{Ref("ContactType1")}}}"""),
					Item("ct2", """{"company":"Acme Trucks","billing_email":"billing@acme.test"}""", $$"""{"contact_type":{{Ref("ContactType2")}}}""")),
				(_, "Contact.ContactTypeJson.json") => Page(Named("ContactType")),
				(_, "Defendant.DefendantTypeJson.json") => Page(Named("DefendantType")),
				(_, "ExpertWitness.ExpertWitnessTypeJson.json") => Page(Named("ExpertWitnessType")),
				(_, "Language.LanguageJson.json") => Page(Named("Language").Replace("Language1", "l1").Replace("Language2", "l2")),
				(_, "Note.NoteCategoryJson.json") => Page(Named("NoteCategory")),
				(_, "Document.DocumentCategoryJson.json") => Page(Named("DocumentCategory")),
				(_, "Priority.PriorityJson.json") => Page(Item("pr1", """{"name":"High"}"""), Item("pr2", """{"name":"Low"}""")),
				(_, "Defendant.DefendantJson.json") => Page(
					Item("d1", """{"gender":"","registered_agent":"Agent One"}""", $$"""{"contact":{{Ref("ct2")}},"defendant_type":{{Ref("DefendantType1")}}}"""),
					Item("d2", """{"gender":"F"}""", $$"""{"contact":{{Ref("ct1")}},"defendant_type":{{Ref("DefendantType2")}}}""")),
				(_, "Case.CaseJson.json") => Page(
					Item("c1", """{"casename":"Smith v. Acme","court_case_number":"CV-1"}""", $$"""{"caseclient":{{Ref("k1")}},"primary_contact":{{Ref("ct1")}},"case_defendants":{{Refs("d1")}},"lead_attorney":{{Ref("w1")}},"case_manager":{{Ref("w2")}}}"""),
					Item("c2", """{"casename":"Major v. Roe"}""", $$"""{"caseclient":{{Ref("k2")}},"case_defendants":{{Refs("d2")}},"lead_attorney":{{Ref("w2")}}}""")),
				(_, "Case.Note.CaseNoteJson.json") when Case == "c1" => Page(Item("n1", """{"note":"<b>Called</b> the client"}""", $$"""{"case":{{Ref("c1")}},"note_categories":{{Refs("NoteCategory1", "NoteCategory2")}}}""")),
				(_, "Case.Note.CaseNoteJson.json") when Case == "c2" => Page(Item("n2", """{"note":"Filed"}""", $$"""{"case":{{Ref("c2")}}}""")),
				(_, "Case.Task.CaseTaskJson.json") => Page(
					Item("t1", """{"task":"Send letter","complete":true}""", $$"""{"case":{{Ref("c1")}},"priority":{{Ref("pr1")}},"createdby":{{Ref("w1")}},"directedto":{{Refs("w1", "w2")}}}"""),
					Item("t2", """{"task":"Call court"}""", $$"""{"case":{{Ref("c2")}},"priority":{{Ref("pr2")}},"directedto":{{Refs("w2")}}}""")),
				(_, "Reminder.ReminderJson.json") => Page(
					Item("r1", """{"date":"2024-03-04","time":"09:30:00"}""", $$"""{"case_task":{{Ref("t1")}},"directedto":{{Refs("w1")}}}"""),
					Item("r2", """{"date":"2024-03-05"}""", $$"""{"case_task":{{Ref("t2")}},"directedto":{{Refs("w2")}}}""")),
				(_, "Case.Photo.CasePhotoJson.json") => Page(
					Item("p1", """{"filename":"scene.jpg"}""", $$"""{"case":{{Ref("c1")}}}"""),
					Item("p2", """{}""", $$"""{"case":{{Ref("c2")}}}"""),
					Item("p3", """{"filename":"lost.jpg"}""")),
				(_, "Case.DocumentFolder.CaseDocumentFolderJson.json") when Case == "c1" && AtRoot => Page(Item("f1", """{"docname":"Pleadings"}""", $$"""{"case":{{Ref("c1")}}}""")),
				(_, "Case.DocumentFolder.CaseDocumentFolderJson.json") when Folder == "f1" => Page(Item("f2", """{"docname":"Drafts"}""", $$"""{"case":{{Ref("c1")}}}""")),
				(_, "Case.DocumentFile.CaseDocumentFileJson.json") when Folder == "f2" => Page(
					Item("doc1", """{"docname":"Complaint.pdf","description":"As filed","download_status":"Completed"}""", $$"""{"case":{{Ref("c1")}},"uploader":{{Ref("w1")}},"versions":{{Refs("v1")}},"categories":{{Refs("DocumentCategory1")}}}""")),
				(_, "Case.DocumentFile.CaseDocumentFileJson.json") when Case == "c2" && AtRoot => Page(
					Item("doc2", """{"docname":"Intake","file_type":"docx","download_status":"Completed"}""", $$"""{"case":{{Ref("c2")}},"uploader":{{Ref("w2")}},"categories":{{Refs("DocumentCategory2")}}}""")),
				(_, "Case.DocumentFile.CaseDocumentFileVersionJson/doc1.json") => Page(
					Item("v1", """{"doc_name":"Complaint draft.pdf"}""", $$"""{"case_document":{{Ref("doc1")}},"uploaded_by":{{Ref("w2")}}}""")),
				(_, "4/case_document_files/doc1/download") => "https://blob.test/complaint",
				(_, "4/case_document_files/doc2/download") => "https://blob.test/intake",
				(_, "4/case_document_files/doc1/case_document_file_versions/v1/download") => "https://blob.test/draft",
				(_, "4/case_photos/p1/download") => "https://blob.test/scene",
				(_, "4/case_photos/p2/download") => "https://blob.test/photo",
				(_, "Client.Insurance.ClientInsuranceJson.json") => Page(Item("ci1", "{}"), Item("ci2", "{}")),
				(_, "Cost.CostJson.json") => Page(Item("co1", """{"amount":"10.00"}"""), Item("co2", """{"amount":"20.00"}""")),
				(_, "Defendant.Insurance.DefendantInsuranceJson.json") => Page(Item("di1", "{}"), Item("di2", "{}")),
				(_, "HealthLien.HealthLienJson.json") => Page(Item("hl1", "{}"), Item("hl2", "{}")),
				(_, "Incident.IncidentJson.json") => Page(Item("i1", "{}"), Item("i2", "{}")),
				(_, "Injury.InjuryJson.json") => Page(Item("j1", "{}"), Item("j2", "{}")),
				(_, "Treatment.TreatmentCategoryJson.json") => Page(Item("tc1", "{}"), Item("tc2", "{}")),
				(_, "YesNoMaybe.YesNoMaybeJson.json") => Page(Item("y1", "{}"), Item("y2", "{}")),
				_ => Page(),
			};
		}

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			// The body is worked out first, so a download can reuse it as the redirect address.
			var Body = Answer(Request.RequestUri!);
			var Response = new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8) };
			// Only service download routes end in /download, so blob answers carry no header and
			// their body is the file itself. new Uri needs an absolute address, which every
			// scripted download route returns.
			if (Request.RequestUri!.AbsolutePath.EndsWith("/download"))
				Response.Headers.Location = new Uri(Body);
			return Response;
		}
	}

	/// <summary>
	/// A client signed in with a token, sending through the in-memory service.
	/// </summary>
	private sealed class Client(HttpMessageHandler Handler) : ApiClient(null, new Shard { ApiHost = ShardHosts.Create("https", "casepeer.test") },
		new AuthorizationResponseJson { Access_Token = "token-1" }, HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Handler)),
		HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Handler)), false,
		new CaseWorkerJson { Id = "w1", Attributes = new() { FirstName = "Ann", LastName = "Lee" } }, new FirmJson { Id = "1", Attributes = new() { Name = "Firm" } });

	/// <summary>
	/// Starts from EveryInclude, so every kind is asked for, with the one client and this test's
	/// cache directory. The second test turns a single include off with a with-expression on this
	/// result.
	/// </summary>
	private CasePeerOptions Options() => EngineRun.EveryInclude(new CasePeerOptions
	{
		Authorization_ApiClients = new() { Enabled = true, Value = [new Client(new Service())] },
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
	});

	[Fact]
	public async Task Extract_TheFirm_MakesEveryKindTheOptionsOffer()
	{
		await EngineRun.RunAsync(Options(), Store, new RunLog());

		using var Context = Store.Connect();
		// Loads every row of a kind, takes its Final packet and sorts by Id ordinally. Expected
		// lists are therefore in ordinal order: "CaseDocumentFile" before "CaseNote" before
		// "Contact", and "Client" before "Contact".
		async Task<List<T>> All<T>() where T : Packet, new() => (await Context.DbSet<T>().ToListAsync()).Select(x => x.Final).OrderBy(x => x.Id, StringComparer.Ordinal).ToList();
		// Checked first so that a failing agent shows up here, not as a missing row further down.
		Assert.Empty(await All<ErrorPacket>());

		// Only an active worker stays active.
		Assert.Equal([("CaseWorker,w1", "Ann", "Lee", PacketStatus.Active), ("CaseWorker,w2", "Cal", "Fox", PacketStatus.Deleted)], (await All<UserPacket>()).Select(x => (x.Id, x.FirstName, x.LastName, x.Status)));
		// Clients are people; a contact without a first or last name is a company named by it.
		Assert.Equal([("Client,k1", ContactPacketKind.Person, "John Smith"), ("Client,k2", ContactPacketKind.Person, "Mary Major"), ("Contact,ct1", ContactPacketKind.Person, "Bob Roe"), ("Contact,ct2", ContactPacketKind.Company, "Acme Trucks")],
			(await All<ContactPacket>()).Select(x => (x.Id, x.Kind, x.Kind == ContactPacketKind.Company ? x.FullName : $"{x.FirstName} {x.LastName}")));
		// The subject is casename, and the client contact is the caseclient reference under the
		// Client prefix: c1 points at k1.
		Assert.Equal([("Case,c1", "Smith v. Acme", "Client,k1"), ("Case,c2", "Major v. Roe", "Client,k2")], (await All<MatterPacket>()).Select(x => (x.Id, x.Subject, x.ClientContact.Id)));

		// Contact, defendant and expert witness types are contact categories; a contact is in its
		// type and a defendant's contact in the defendant's type.
		Assert.Equal(["ContactType One", "ContactType Two", "DefendantType One", "DefendantType Two", "ExpertWitnessType one", "ExpertWitnessType two"], (await All<ContactCategoryPacket>()).Select(x => x.Subject));
		// The last two links come from defendants: d1 joins ct2 to DefendantType1, and d2 joins
		// ct1 to DefendantType2.
		Assert.Equal([("Contact,ct1", "ContactType,ContactType1"), ("Contact,ct2", "ContactType,ContactType2"), ("Contact,ct2", "DefendantType,DefendantType1"), ("Contact,ct1", "DefendantType,DefendantType2")],
			(await All<ContactCategoryParticipatingEntityPacket>()).Select(x => (x.Participant.Id, x.ContactCategory.Id)));

		// The client's placeholder phone "X" makes no phone; the contacts' addresses are kept by location.
		Assert.Equal([("Client,k1,1", "john@smith.test"), ("Client,k2,1", "mary@major.test"), ("Contact,ct1,1", "bob@roe.test"), ("Contact,ct2,3", "billing@acme.test")], (await All<EmailAddressPacket>()).Select(x => (x.Id, x.Value)));
		// k1's Phone1 is primary because PreferredPhone is "1". ct1's physical_phone has no
		// preference, so it is not primary. k2 has no phone attributes and makes none.
		Assert.Equal([("Client,k1,1", "555-0101", true), ("Contact,ct1,1,Phone", "555-0201", false)], (await All<PhoneAddressPacket>()).Select(x => (x.Id, x.PhoneNumber, x.IsPrimary)));
		// k1's AddressType1 of Home sets its location, and ct1's physical fields make a Work
		// address. k2 and ct2 have no address fields.
		Assert.Equal([("Client,k1,1", AddressPacketLocation.Home, "Springfield"), ("Contact,ct1,1", AddressPacketLocation.Work, "Salem")], (await All<PostalAddressPacket>()).Select(x => (x.Id, x.Location, x.City)));
		Assert.Equal(["roe.test"], (await All<WebAddressPacket>()).Select(x => x.Value));

		// Custom fields: the fixed definitions, the languages as presets of the native language, and the values.
		Assert.Equal(11, (await All<CustomFieldDefinitionPacket>()).Count);
		// Preset ids are l1 and l2 because the route renames Language1 and Language2. Subjects
		// come from name, not display_name.
		Assert.Equal([("Language,l1", "Language one"), ("Language,l2", "Language two")], (await All<CustomFieldPresetPacket>()).Select(x => (x.Id, x.Subject)));
		// Traced from the service: c1's court_case_number, k1's Gender, and k1's Language
		// reference (stored as the preset id). Also ct1's company as its employer, and defendant
		// attributes moved onto their contacts: d1's registered_agent to ct2, d2's gender to ct1.
		// d1's empty gender makes no value.
		Assert.Equal([("Case,c1", "mm_mat_Matter,CourtCase_Number", "CV-1"), ("Client,k1", "mm_cnt_Contact,Gender", "M"), ("Client,k1", "mm_cnt_Contact,Language_Native", "Language,l1"),
			("Contact,ct1", "mm_cnt_Contact,Employer_Name", "Roe Clinic"), ("Contact,ct2", "mm_cnt_Contact,RegisteredAgent_Name", "Agent One"), ("Contact,ct1", "mm_cnt_Contact,Gender", "F")],
			(await All<CustomFieldValuePacket>()).Select(x => (x.Parent.Id, x.CustomFieldDefinition.Id, x.Value)));

		// Case, contact and document notes; a case note's categories link to it.
		Assert.Equal([("CaseDocumentFile,doc1", "As filed"), ("CaseNote,n1", "Called the client"), ("CaseNote,n2", "Filed"), ("Contact,ct1", "Treats the client")], (await All<NotePacket>()).Select(x => (x.Id, x.Description.Text)));
		// Case notes have their cases as parents. The texts above lose their markup, so
		// "<b>Called</b> the client" reads "Called the client", and doc1's description becomes a
		// note of its own.
		Assert.Equal([("Case,c1", "CaseNote,n1"), ("Case,c2", "CaseNote,n2")], (await All<NotePacket>()).Where(x => x.Parent.Type == MigrationDbContextTables.MatterPacket).Select(x => (x.Parent.Id, x.Id)));
		Assert.Equal(["NoteCategory,NoteCategory1", "NoteCategory,NoteCategory2"], (await All<NoteCategoryPacket>()).Select(x => x.Id));
		// n1 links to both of its note categories; n2 has no note_categories relationship and gets
		// no link.
		Assert.Equal([("NoteCategory,NoteCategory1", "CaseNote,n1"), ("NoteCategory,NoteCategory2", "CaseNote,n1")], (await All<NoteCategoryParticipatingEntityPacket>()).Select(x => (x.NoteCategory.Id, x.Participant.Id)));

		// The case's workers take part as users, its primary contact and its defendants' stored contacts as contacts.
		Assert.Equal([("Case,c1", "CaseManager", "CaseWorker,w2"), ("Case,c1", "Defendant", "Contact,ct2"), ("Case,c1", "PrimaryPointOfContact", "Contact,ct1"), ("Case,c1", "ResponsibleAttorney", "CaseWorker,w1"), ("Case,c2", "Defendant", "Contact,ct1"), ("Case,c2", "ResponsibleAttorney", "CaseWorker,w2")],
			(await All<MatterParticipatingEntityPacket>()).Select(x => (x.Matter.Id, x.Participant.Role, x.Participant.Id)));
		// c1's lead_attorney, case_manager and primary_contact give three roles; c2 has only a
		// lead attorney and a defendant. Every contact participant must name an extracted contact,
		// so a defendant appears as its contact (d1 as Contact,ct2) and not under its own id.
		var ContactIds = (await All<ContactPacket>()).Select(x => x.Id).ToHashSet();
		Assert.All((await All<MatterParticipatingEntityPacket>()).Where(x => x.Participant.Type == MigrationDbContextTables.ContactPacket), x => Assert.Contains(x.Participant.Id, ContactIds));

		// Document categories are categories and tags; a document is tagged with its categories.
		Assert.Equal(["DocumentCategory one", "DocumentCategory two"], (await All<DocumentCategoryPacket>()).Select(x => x.Subject));
		// Categories and tags both take the lowercase name, not display_name.
		Assert.Equal(["DocumentCategory one", "DocumentCategory two"], (await All<TagPacket>()).Select(x => x.Subject));
		// Each document is tagged through its categories relationship.
		Assert.Equal([("DocumentCategory,DocumentCategory1", "CaseDocumentFile,doc1"), ("DocumentCategory,DocumentCategory2", "CaseDocumentFile,doc2")], (await All<TagRelatedEntityPacket>()).Select(x => (x.Tag.Id, x.RelatedTo.Id)));

		// Folders nest under the matter by path; a photo of no case (p3) makes no file, a photo
		// without a name takes one from its id.
		Assert.Equal([("CaseDocumentFolder,f1", "/Pleadings/", "Case,c1"), ("CaseDocumentFolder,f2", "/Pleadings/Drafts/", "Case,c1")], (await All<DocumentFolderPacket>()).Select(x => (x.Id, x.Folder.RelativePath, x.Parent.Id)));
		// "Complaint.pdf" splits into name and extension. doc2's bare "Intake" takes its extension
		// from file_type. p2 has no filename, so its name is built from its id and its extension
		// is empty. doc1 gets f2's path because it was listed under folder_id__is=f2. In the
		// versions, doc1's v1 takes order 1 with "draft" and doc1's own download order 2 with
		// "complaint".
		Assert.Equal([("CaseDocumentFile,doc1", "Complaint", "pdf", "/Pleadings/Drafts/", "Case,c1"), ("CaseDocumentFile,doc2", "Intake", "docx", "/", "Case,c2"), ("CasePhoto,p1", "scene", "jpg", "/", "Case,c1"), ("CasePhoto,p2", "verified-casefile-photo-p2", "", "/", "Case,c2")],
			(await All<DocumentFilePacket>()).Select(x => (x.Id, x.File.Name, x.File.Extension, x.Folder.RelativePath, x.Parent.Id)));
		// An earlier version comes before the document's own content; each is downloaded.
		Assert.Equal([("CaseDocumentFile,doc1", 1L, "draft"), ("CaseDocumentFile,doc1", 2L, "complaint"), ("CaseDocumentFile,doc2", 1L, "intake"), ("CasePhoto,p1", 1L, "scene"), ("CasePhoto,p2", 1L, "photo")],
			(await All<DocumentFileVersionPacket>()).Select(x => (x.DocumentFile.Id, x.DisplayOrder.GetValueOrDefault(), File.ReadAllText(x.Content.FromPath))));

		// Tasks with their priority, cases and assignees;
		// reminders with their task and the workers they go to.
		Assert.Equal([("CaseTask,t1", "Send letter", TaskEntryPacketStage.Complete, TaskEntryPacketPriority.High), ("CaseTask,t2", "Call court", TaskEntryPacketStage.Incomplete, TaskEntryPacketPriority.Low)],
			(await All<TaskEntryPacket>()).Select(x => (x.Id, x.Description.Text, x.Stage, x.Priority)));
		// In the tasks above, t1's complete flag gives Complete and t2's missing flag gives
		// Incomplete; priorities come from the names of pr1 and pr2. Here each task is related to
		// its case.
		Assert.Equal([("CaseTask,t1", "Case,c1"), ("CaseTask,t2", "Case,c2")], (await All<TaskEntryRelatedEntityPacket>()).Select(x => (x.TaskEntry.Id, x.RelatedTo.Id)));
		// Assignees come from directedto: t1 lists w1 and w2, t2 lists w2.
		Assert.Equal([("CaseTask,t1", "CaseWorker,w1"), ("CaseTask,t1", "CaseWorker,w2"), ("CaseTask,t2", "CaseWorker,w2")], (await All<TaskEntryAssignedToEntityPacket>()).Select(x => (x.TaskEntry.Id, x.AssignedTo.Id)));
		// Date and optional time are read at offset zero: r1's 09:30:00 gives 09:30, and r2 has no
		// time, so it falls at midnight.
		Assert.Equal([("Reminder,r1", new DateTimeOffset(2024, 3, 4, 9, 30, 0, TimeSpan.Zero)), ("Reminder,r2", new DateTimeOffset(2024, 3, 5, 0, 0, 0, TimeSpan.Zero))], (await All<ReminderPacket>()).Select(x => (x.Id, x.Remind_At.GetValueOrDefault())));
		Assert.Equal([("Reminder,r1", "CaseTask,t1"), ("Reminder,r2", "CaseTask,t2")], (await All<ReminderRelatedEntityPacket>()).Select(x => (x.Reminder.Id, x.RelatedTo.Id)));
		Assert.Equal([("Reminder,r1", MigrationDbContextTables.UserPacket, "CaseWorker,w1"), ("Reminder,r2", MigrationDbContextTables.UserPacket, "CaseWorker,w2")], (await All<ReminderParticipatingEntityPacket>()).Select(x => (x.Reminder.Id, x.Participant.Type, x.Participant.Id)));

		// The lists kept whole as custom objects (a health lien under the health insurance prefix).
		Assert.Equal(["ClientInsurance,ci1", "ClientInsurance,ci2", "Cost,co1", "Cost,co2", "DefendantInsurance,di1", "DefendantInsurance,di2", "HealthInsurance,hl1", "HealthInsurance,hl2", "Incident,i1", "Incident,i2", "Injury,j1", "Injury,j2", "TreatmentCategory,tc1", "TreatmentCategory,tc2", "YesNoMaybe,y1", "YesNoMaybe,y2"],
			(await All<CustomObjectInstancePacket>()).Select(x => x.Id));
	}

	[Fact]
	public async Task Extract_WithFoldersOff_StillMakesTheDocumentsInsideFolders()
	{
		// No folder rows are asked for, but the walk still goes down the folders to doc1 in /Pleadings/Drafts/.
		await EngineRun.RunAsync(Options() with { Include_DocumentFolder = new() { Include = false } }, Store, new RunLog());

		using var Context = Store.Connect();
		Assert.Empty(await Context.DbSet<DocumentFolderPacket>().ToListAsync());
		// Photos are dropped by id prefix, and Order sorts the tuples by id, then path. doc1 keeps
		// its nested path even with no folder rows.
		Assert.Equal([("CaseDocumentFile,doc1", "/Pleadings/Drafts/"), ("CaseDocumentFile,doc2", "/")],
			(await Context.DbSet<DocumentFilePacket>().ToListAsync()).Select(x => (x.Final.Id, x.Final.Folder.RelativePath)).Where(x => x.Id.StartsWith("CaseDocumentFile")).Order());
		// Sorting by id, then text, puts "complaint" before "draft" here, unlike the display order
		// in the first test. Both of doc1's versions are still downloaded.
		Assert.Equal([("CaseDocumentFile,doc1", "complaint"), ("CaseDocumentFile,doc1", "draft"), ("CaseDocumentFile,doc2", "intake")],
			(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).Select(x => (x.Final.DocumentFile.Id, File.ReadAllText(x.Final.Content.FromPath))).Where(x => x.Id.StartsWith("CaseDocumentFile")).Order());
	}
}
