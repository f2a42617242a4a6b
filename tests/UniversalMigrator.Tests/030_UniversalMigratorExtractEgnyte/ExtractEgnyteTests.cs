using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.Egnyte;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using Module = UniversalMigrator.Extract.Egnyte;

namespace UniversalMigrator.Tests.Extract.Egnyte;

/// <summary>
/// The Egnyte extractor against an in-memory service that answers like Egnyte: the matter stages,
/// the groups and their members, a contact per project customer, the metadata sections, and the
/// domain's folders walked from the top (a project's root folder taken as its matter) with each
/// file's versions, comments and metadata values.
/// </summary>
public sealed class ExtractEgnyteTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-egnyte-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// The signed-in user 7; the groups g1 (users 7 and 8) and g2 (user 8); the projects "Lease" and
	/// "Estate" (root folders f1 and f2, customers Ann Lee and Bo Diaz) and a third without a
	/// customer; the sections "Legal" (a pick list and a date) and "Billing" (a number); the top
	/// holding f1 and f2, each with one file, "lease.pdf" with two versions and "will.docx" with one.
	/// Listings answer an empty page past their first.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Uri = Request.RequestUri!;
			var Query = System.Web.HttpUtility.ParseQueryString(Uri.Query);
			JsonElement? Body = Request.Content is null ? null : JsonDocument.Parse(await Request.Content.ReadAsStringAsync(Token)).RootElement;
			var First = (Query["offset"] ?? (Body?.TryGetProperty("offset", out var Offset) == true ? Offset.GetString() : null) ?? "0") == "0";
			string Results(string Items) => $$"""{"count":2,"totalFileCount":1,"totalFolderCount":1,"results":[{{(First ? Items : "")}}]}""";
			string Folder(string Id, string Path, string Items) => $$"""{"id":"{{Id}}","type":"Folder","path":"{{Path}}","contents":{{Results(Items)}}}""";
			return Uri.AbsolutePath switch
			{
				"/pubapi/v2/system/info" => Json("""{"user":{"id":7},"session":{"csrfToken":"x1"}}"""),
				"/pubapi/v2/users/7" => Json("""{"id":7,"userName":"ann","email":"ann@example.com","firstName":"Ann","lastName":"Lee"}"""),
				"/pubapi/v2/users" => Json(Results(Query["folder_id"] switch
				{
					"g2" => """{"id":8,"userName":"bo"}""",
					_ => """{"id":7,"userName":"ann"},{"id":8,"userName":"bo"}""",
				})),
				"/pubapi/v2/groups" => Json(Results("""{"id":"g1","name":"Partners","description":"The firm's partners","createdBy":{"id":7}},{"id":"g2","name":"Staff","description":"","createdBy":{"id":8}}""")),
				"/pubapi/v2/projects" => Json("""
					[{"id":"p1","rootFolderId":"f1","name":"Lease","customerName":"Ann Lee","location":{"streetAddress1":"1 Main St","city":"Austin","state":"TX","postalCode":"78701","country":"US"}},
					 {"id":"p2","rootFolderId":"f2","name":"Estate","customerName":"Bo Diaz","location":{"streetAddress1":"2 Oak Ave","city":"Dallas","state":"TX","postalCode":"75201","country":"US"}},
					 {"id":"p3","name":"Intake"}]
					"""),
				// The amount field has no help text.
				"/pubapi/v2/groups/custom_fields" => Json("""
					[{"name":"Legal","displayName":"Legal","priority":1,"keys":{
					  "court":{"type":"Enum","displayName":"Court","helpText":"Where filed","priority":1,"data":["District","Supreme"]},
					  "filed":{"type":"Date","displayName":"Filed","helpText":"","priority":2}}},
					 {"name":"Billing","displayName":"Billing","priority":2,"keys":{
					  "amount":{"type":"Decimal","displayName":"Amount","helpText":null,"priority":1}}}]
					"""),
				"/api/v2/files/" => Json(Body!.Value.GetProperty("path").GetString() switch
				{
					"/" => Folder("root", "/", """{"id":"f1","type":"Folder","path":"/Shared/Lease","name":"Lease"},{"id":"f2","type":"Folder","path":"/Shared/Estate","name":"Estate"}"""),
					"/Shared/Lease" => Folder("f1", "/Shared/Lease", """{"id":"d1","type":"File","path":"/Shared/Lease/lease.pdf","name":"lease.pdf","size":9}"""),
					_ => Folder("f2", "/Shared/Estate", """{"id":"d2","type":"File","path":"/Shared/Estate/will.docx","name":"will.docx","size":8}"""),
				}),
				"/api/v2/files/d1/versions" => Json(Results("""{"entryId":"v1","groupId":"d1","size":9,"createdAt":1704067200000,"createdBy":{"id":7}},{"entryId":"v2","groupId":"d1","size":9,"createdAt":1704153600000,"createdBy":{"id":8}}""")),
				"/api/v2/files/d2/versions" => Json(Results("""{"entryId":"v3","groupId":"d2","size":8,"createdAt":1704067200000,"createdBy":{"id":8}}""")),
				"/pubapi/v2/documents/d1" => Json(Results("""{"id":"n1","parentId":"d1","author":{"id":7},"timestamp":1704067200000,"message":"Signed"}""")),
				"/pubapi/v2/documents/d2" => Json(Results("""{"id":"n2","parentId":"d2","author":{"id":8},"timestamp":1704067200000,"message":"Witnessed"}""")),
				"/pubapi/v2/files/d1/custom_fields" => Json(Results("""{"parentId":"d1","parentType":"File","namespace":"Legal","key":"court","value":"Supreme"},{"parentId":"d1","parentType":"File","namespace":"Legal","key":"filed","value":1704067200000}""")),
				"/pubapi/v2/files/d2/custom_fields" => Json(Results("""{"parentId":"d2","parentType":"File","namespace":"Billing","key":"amount","value":12.5}""")),
				_ when Uri.AbsolutePath.StartsWith("/pubapi/v1/blob/") => new HttpResponseMessage(HttpStatusCode.OK) { Content = new ByteArrayContent(Encoding.UTF8.GetBytes($"content of {Uri.Segments[^1]}")) },
				_ => new HttpResponseMessage(HttpStatusCode.NotFound),
			};
		}

		private static HttpResponseMessage Json(string Body) => new(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
	}

	/// <summary>
	/// A client over the service, made as the sign-in makes it once the session answers.
	/// </summary>
	private static ApiClient Client(Service Service)
	{
		var Sender = HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Service));
		return (ApiClient)Activator.CreateInstance(typeof(ApiClient), BindingFlags.Instance | BindingFlags.NonPublic, null,
			[new Shard { Name = "test", HostName = "egnyte.test" }, new SessionApiClientToken { JSessionId = "s1", XsrfToken = "x1" }, Sender, Sender, false], null)!;
	}

	[Fact]
	public async Task Extract_Everything()
	{
		// The matter stages' ids and names are in a text table that is not in this repository
		// (`t`): every one is blank, so the five stages share one id and their saving fails.
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client(new Service())] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		}), Store, new ListLogger(), x => x is Microsoft.Data.SqlClient.DuplicateKeyException && x.Message.Contains("MatterStage"));

		using var Context = Store.Connect();
		Assert.Equal([("g1", "Partners", "7"), ("g2", "Staff", "8")], (await Context.DbSet<UserCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Created.By.Id)).Order());
		Assert.Equal([("g1", "7"), ("g1", "8"), ("g2", "8")], (await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.UserCategory.Id, x.Final.Participant.Id)).Order());

		// A contact per customer, with an address per project; the project without a customer makes
		// none.
		Assert.Equal([("ANN LEE", "LEE"), ("BO DIAZ", "DIAZ")], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.LastName)).Order());
		Assert.Equal([("p1", "ANN LEE", "Austin"), ("p2", "BO DIAZ", "Dallas")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.City)).Order());

		// The metadata sections: a definition per key (ids joined to the section's), a preset per
		// pick list entry, and the files' values (a pick list's value is its preset's id).
		Assert.Equal([("Billing", "Billing"), ("Legal", "Legal")], (await Context.DbSet<CustomFieldCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([(Frame.AggregateId("Billing", "amount"), "Billing"), (Frame.AggregateId("Legal", "court"), "Legal"), (Frame.AggregateId("Legal", "filed"), "Legal")],
			(await Context.DbSet<CustomFieldCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.CustomFieldCategory.Id)).Order());
		Assert.Equal([(Frame.AggregateId("Billing", "amount"), "Amount", CustomFieldDefinitionPacketKind.Number), (Frame.AggregateId("Legal", "court"), "Court", MigrationDbContextTables.CustomFieldPresetPacket), (Frame.AggregateId("Legal", "filed"), "Filed", CustomFieldDefinitionPacketKind.Date)],
			(await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Kind)).Order());
		Assert.Equal([(Frame.AggregateId("Legal", "court", "District"), "District"), (Frame.AggregateId("Legal", "court", "Supreme"), "Supreme")], (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("d1", Frame.AggregateId("Legal", "court"), Frame.AggregateId("Legal", "court", "Supreme")), ("d1", Frame.AggregateId("Legal", "filed"), CustomFieldValuePacket.StringValue(new DateTimeOffset(2024, 1, 1, 0, 0, 0, TimeSpan.Zero))),
			("d2", Frame.AggregateId("Billing", "amount"), CustomFieldValuePacket.StringValue(12.5m))],
			(await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value)).Order());

		// The projects' root folders belong to their matters and start their paths afresh; each
		// file has every version with its content, and its comments as notes.
		Assert.Equal([("f1", "p1", "/"), ("f2", "p2", "/")], (await Context.DbSet<DocumentFolderPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Folder.RelativePath)).Order());
		Assert.Equal([("d1", "lease", "pdf", "p1"), ("d2", "will", "docx", "p2")], (await Context.DbSet<DocumentFilePacket>().ToListAsync()).Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Parent.Id)).Order());
		Assert.Equal([("v1", "d1", "7", "content of v1"), ("v2", "d1", "8", "content of v2"), ("v3", "d2", "8", "content of v3")],
			(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).Select(x => (x.Id, x.Final.DocumentFile.Id, x.Final.Created.By.Id, File.ReadAllText(x.Final.Content.FromPath))).Order());
		Assert.Equal([("n1", "d1", "Signed", "7"), ("n2", "d2", "Witnessed", "8")], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Description.Text, x.Final.Created.By.Id)).Order());
		Assert.All(await Context.DbSet<ErrorPacket>().ToListAsync(), x => Assert.Contains("MatterStage", $"{x.Final.Subject}{x.Final.Description}"));
	}
}
