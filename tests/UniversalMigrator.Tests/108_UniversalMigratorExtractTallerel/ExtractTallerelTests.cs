using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Tallerel.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using TallerelLocalizer = UniversalMigrator.Extract.Tallerel.Localizer;
using TallerelOptions = UniversalMigrator.Extract.Tallerel.MigrationEngineOptions;

namespace UniversalMigrator.Tests.Extract.Tallerel;

/// <summary>
/// The Tallerel extractor against a local site that answers like the service: the signed-in
/// client's user is found, then the users, the organizations' members, project types and tags,
/// and per project its record, phases, notes, time entries, payments and participants come into
/// the store. The projects are listed through a report whose path is a text that is not in this
/// repository, so the test puts them in place of that query. The paths of the contact
/// configuration, the custom project types, the calendar, deadlines and deadline chains, invoices,
/// fee and expense entries are such texts too (`UriPaths`, `Paths` in 054); their stand-ins make
/// no address (or the bare host name, which reads as a scheme of its own), so those readers fail
/// with a UriFormatException or NotSupportedException and make nothing.
/// </summary>
public sealed class ExtractTallerelTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;
	private readonly string Cache = Directory.CreateTempSubdirectory().FullName;
	private static readonly Dictionary<string, string> Files = new() { ["/files/1000"] = "answer", ["/files/1001"] = "will" };

	public ExtractTallerelTests()
	{
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		Port.Stop();
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		_ = Task.Run(AnswerAsync);
	}

	public void Dispose()
	{
		Listener.Close();
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// A service record with every member unset, to be filled with `with`.
	/// </summary>
	private static T Json<T>() => (T)Activator.CreateInstance(typeof(T), true)!;

	private static string Data(object? Value) => $$"""{"Data":{{JsonSerializer.Serialize(Value, Value?.GetType() ?? typeof(object))}}}""";

	private static UserJson User(long Id, string First, string Last) => Json<UserJson>() with
	{
		Id = Id, FirstName = First, LastName = Last, FullName = $"{First} {Last}", UserName = First.ToLowerInvariant(), Email = $"{First.ToLowerInvariant()}@firm.example", IsActive = true,
	};

	private static ProjectJson Project(long Id, string Name, long Phase, long Type, long Client, bool IsArchived) => Json<ProjectJson>() with
	{
		Id = Id, ProjectName = Name, Description = "", RootDocFolderId = Id * 40, PhaseId = Phase, ProjectTypeId = Type, Client = Json<PersonJson>() with { Id = Client }, IsArchived = IsArchived, OrgId = 1,
		Phases = [Json<ProjectPhaseJson>() with { Id = 200, Name = "Intake", SortOrder = 1 }, Json<ProjectPhaseJson>() with { Id = 201, Name = "Trial", SortOrder = 2 }],
	};

	private static NoteJson Note(long Id, long Project, string Body) => Json<NoteJson>() with { Id = Id, ProjectId = Project, TypeTagDisplay = "", Body = Body, CreatedAt = new DateTime(2024, 3, 1), Author = User(7, "Ann", "Lee") };

	private static PaymentJson Payment(long Id, long Project, decimal Total, bool IsVoid, long? Invoice) => Json<PaymentJson>() with
	{
		Id = Id, ProjectId = Project, Total = Total, IsVoid = IsVoid, Source = $"Check {Id}", Date = new DateTime(2024, 3, 5),
		PaymentApplications = Invoice is { } InvoiceId ? [Json<PaymentApplicationJson>() with { Id = Id + 100, InvoiceId = InvoiceId, PaymentId = Id, Amount = Total }] : null,
	};

	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Url = Context.Request.Url!;
			var Form = Context.Request.HasEntityBody ? await new StreamReader(Context.Request.InputStream).ReadToEndAsync() : "";
			var Body = Url.AbsolutePath switch
			{
				"/fv-app/" => """<script>var app = {"CurrentUserId": 7, "Theme": 1};</script>""",
				"/fv-client-service/user/getCoAUsers" => Data(new[] { User(7, "Ann", "Lee"), User(9, "Cy", "Roe") }),
				"/fv-app/v2/orgs/list" => Data(new[] { Json<OrganizationJson>() with
				{
					Id = 1, Name = "Firm",
					Members = [Json<MemberJson>() with { MemberId = 3, User = User(7, "Ann", "Lee") }, Json<MemberJson>() with { MemberId = 4, User = User(8, "Bob", "Roe") with { IsActive = false } }],
					AvailableProjectTypes = [Json<ProjectTypeJson>() with { Id = 100, Name = "Litigation" }, Json<ProjectTypeJson>() with { Id = 101, Name = "Estate" }],
				} }),
				"/v3/action/time/listv2" => Data(Json<TimeEntryDataJson>() with { Time = [Url.Query == "?ProjectId=10"
					? Json<TimeEntryJson>() with { Id = 30, ProjectId = 10, Description = "Call", IsBillable = true, User = Json<System.Data.IdReferenceJson<long, UserJson>>() with { Id = 7 }, Date = new DateTime(2024, 3, 1), Hours = 1.5, Rate = 200 }
					: Json<TimeEntryJson>() with { Id = 31, ProjectId = 11, Description = "Draft", IsBillable = false, User = Json<System.Data.IdReferenceJson<long, UserJson>>() with { Id = 9 }, Date = new DateTime(2024, 3, 2), Hours = 0.5, Rate = 100 }] }),
				"/fv-app-api/projects/10" => Data(Project(10, "Dow v. Roe", 200, 100, 500, false)),
				"/fv-app-api/projects/11" => Data(Project(11, "Poe estate", 201, 101, 501, true)),
				"/core/projects/10/notes" => Data(Json<NoteDataJson>() with { Notes = [Note(60, 10, "Called client")] }),
				"/core/projects/11/notes" => Data(Json<NoteDataJson>() with { Notes = [Note(61, 11, "Sent letter")] }),
				"/core/notes/60" => Data(Note(60, 10, "Called client")),
				"/core/notes/61" => Data(Note(61, 11, "Sent letter")),
				"/fv-app/v2/orgs/1/payments" => Data(Json<GroupedPaymentResponseJson>() with { GroupedPayments = [Json<GroupedPaymentJson>() with { Payments = [Url.Query.Contains("projectId=10")
					? Payment(70, 10, 100, false, 90) : Payment(71, 11, 40, true, null)] }] }),
				"/core/projects/10/ParticipatingUsers/" => Data(new[] { Json<MatterParticipatingUserJson>() with { Id = 7, TagRoles = [Json<TagRoleJson>() with { Name = "Attorney", IsProjectOwner = true }] } }),
				"/core/projects/11/ParticipatingUsers/" => Data(new[] { Json<MatterParticipatingUserJson>() with { Id = 8, TagRoles = [Json<TagRoleJson>() with { Name = "Paralegal" }] } }),
				// A participant without an id (the harmless mistake) is given one.
				"/core/projects/10/ParticipatingContacts/All/" => Data(new[] { Json<MatterParticipatingContactJson>() with { Id = "pc1", Role = "Client", Person = Json<System.Data.IdReferenceJson<long, PersonJson>>() with { Id = 500 } } }),
				"/core/projects/11/ParticipatingContacts/All/" => Data(new[] { Json<MatterParticipatingContactJson>() with { FieldName = "Witness", Person = Json<System.Data.IdReferenceJson<long, PersonJson>>() with { Id = 501 } } }),
				"/Api/Workflow/Tag/1/Search" when Form.Contains("\"skip\":0") => Data(new { Documents = new[] { Json<TagDefinitionJson>() with { Id = 80, Name = "#vip", PeopleCount = 3 },
					Json<TagDefinitionJson>() with { Id = 81, Name = "#pleading", DocCount = 2, IsArchived = true } } }),
				"/fv-app/v2/DocumentsApi/projects/10" => Data(new[] { Json<DocumentFileJson>() with { Id = 1000, FileName = "Answer.txt", FolderName = "Pleadings", UploaderId = 7, UploadDate = new DateTime(2024, 1, 5) } }),
				"/fv-app/v2/DocumentsApi/projects/11" => Data(new[] { Json<DocumentFileJson>() with { Id = 1001, FileName = "Will.txt", UploaderId = 9, UploadDate = new DateTime(2024, 2, 5) } }),
				"/documents/1000/revisions2" or "/documents/1001/revisions2" => Data(new[] { Json<DocumentFileVersionJson>() with { Id = 1, DocId = long.Parse(Url.Segments[2].TrimEnd('/')), Rev = 1, Size = Files[$"/files/{Url.Segments[2].TrimEnd('/')}"].Length, UploadDate = new DateTime(2024, 1, 5) } }),
				"/fv-app/v2/DocumentsApi/documents/1000/download" or "/fv-app/v2/DocumentsApi/documents/1001/download" => $$"""{"Url":"http://{{HostName}}/files/{{Url.Segments[5].TrimEnd('/')}}"}""",
				_ when Files.TryGetValue(Url.AbsolutePath, out var File) => File,
				_ => """{"Data":null}""",
			};
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	/// <summary>
	/// The projects that the report would list.
	/// </summary>
	private sealed class Projects : ProjectIdApiQuery
	{
		protected override async IAsyncEnumerable<ProjectReportItemJson> GetValuesAsync(CancellationToken Token)
		{
			yield return new ProjectReportItemJson { Id = 10, OrgId = 1, Name = "Dow v. Roe" };
			yield return new ProjectReportItemJson { Id = 11, OrgId = 1, Name = "Poe estate" };
		}
	}

	[Fact]
	public async Task Extract_UsersMattersNotesTimeAndPayments_FromTheSignedInClient()
	{
		var Client = ApiClient.FromSessionToken(new HttpClient(new PlainHttp()).SendUsingHttpClient(), new Shard { HostName = HostName }, new ApiClientToken { Cookies = [] }, false)!;
		var Options = EngineRun.EveryInclude(new TallerelOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is UriFormatException or NotSupportedException, new Projects { Filter = null!, Orgs = null!, ApiClients = null! });

		using var Context = Store.Connect();
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];
		// The listed users come from the users list, the member missing from it from its
		// organization.
		Assert.Equal([$"7 {PacketStatus.Approved} Ann Lee", $"8 {PacketStatus.Missing} Bob Roe", $"9 {PacketStatus.Approved} Cy Roe"], await Rows<UserPacket>(x => $"{x.Id} {x.Final.Status} {x.Final.FullName}"));

		// Projects are matters in their phase (a matter stage) and type (a category), under their
		// client; an archived one is archived.
		Assert.Equal([$"10 {PacketStatus.Active} Dow v. Roe 500 200 100", $"11 {PacketStatus.Archived} Poe estate 501 201 101"],
			await Rows<MatterPacket>(x => $"{x.Id} {x.Final.Status} {x.Final.Subject} {x.Final.ClientContact.Id} {x.Final.MatterStage.Id} {x.Final.PracticeArea.Id}"));
		Assert.Equal(["200 Intake", "201 Trial"], await Rows<MatterStagePacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal(["100 Litigation", "101 Estate"], await Rows<MatterCategoryPacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal(["100 10", "101 11"], await Rows<MatterCategoryParticipatingEntityPacket>(x => $"{x.Final.MatterCategory.Id} {x.Final.Participant.Id}"));
		Assert.Equal(["10 500 Client", "10 7 Attorney", $"10 7 {CustomFieldDefinitionPacketNames.ResponsibleAttorney}", "11 501 Witness", "11 8 Paralegal"],
			await Rows<MatterParticipatingEntityPacket>(x => $"{x.Final.Matter.Id} {x.Final.Participant.Id} {x.Final.Participant.Role}"));
		Assert.Equal(["10 Called client", "11 Sent letter"], await Rows<NotePacket>(x => $"{x.Final.Parent.Id} {x.Final.Description.Text}"));

		// Time, payments (one applied to an invoice, a voided one void) and the organization's
		// tags, which are contact and document categories where they tag people or documents.
		Assert.Equal(["30 10 7 01:30:00 200", "31 11 9 00:30:00 100"], await Rows<TimeActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.User.Id} {x.Final.Duration} {x.Final.HourlyRate:0}"));
		Assert.Equal([$"70 {PacketStatus.Active} 100 Check 70", $"71 {PacketStatus.Void} 40 Check 71"], await Rows<ArPaymentPacket>(x => $"{x.Id} {x.Final.Status} {x.Final.Amount:0} {x.Final.Subject}"));
		Assert.Equal(["170 70 90"], await Rows<ArPaymentAllocationPacket>(x => $"{x.Id} {x.Final.ArInvoicePayment.Id} {x.Final.ArInvoice.Id}"));
		Assert.Equal([$"80 {PacketStatus.Active} vip", $"81 {PacketStatus.Archived} pleading"], await Rows<TagPacket>(x => $"{x.Id} {x.Final.Status} {x.Final.Subject}"));
		Assert.Equal(["80 vip"], await Rows<ContactCategoryPacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal(["81 pleading"], await Rows<DocumentCategoryPacket>(x => $"{x.Id} {x.Final.Subject}"));

		// Each project's documents, in their folder, with their revisions' content.
		Assert.Equal([$"1000 Answer txt {FolderNames.JoinFolderName("Pleadings")} 10", $"1001 Will txt {FolderNames.JoinFolderName()} 11"],
			await Rows<DocumentFilePacket>(x => $"{x.Id} {x.Final.File.Name} {x.Final.File.Extension} {x.Final.Folder.RelativePath} {x.Final.Parent.Id}"));
		Assert.Equal(["1000 answer", "1001 will"], await Rows<DocumentFileVersionPacket>(x => $"{x.Final.DocumentFile.Id} {File.ReadAllText(x.Final.Content.FromPath)}"));
	}
}

/// <summary>
/// The clients that address their shard over https only: this handler sends the same requests to a
/// test's local site over plain http.
/// </summary>
internal sealed class PlainHttp() : DelegatingHandler(new SocketsHttpHandler())
{
	protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
	{
		if (Request.RequestUri!.Scheme == Uri.UriSchemeHttps)
			Request.RequestUri = new UriBuilder(Request.RequestUri) { Scheme = Uri.UriSchemeHttp }.Uri;
		return base.SendAsync(Request, Token);
	}
}
