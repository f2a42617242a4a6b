using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Cvent;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Cvent;

namespace UniversalMigrator.Tests.Extract.Cvent;

/// <summary>
/// The event-attendee extractor against an in-memory GraphQL service: the signed-in attendee is
/// read, then the built-in contact custom field definitions are made and the attendees are read
/// page by page.
/// </summary>
public sealed class ExtractCventTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-cvent-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Answers each operation by its name and keeps the names asked for; the attendee search gives
	/// one attendee a page, and its last page lacks its pagination.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		public List<string> Operations { get; } = [];

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Json = JsonNode.Parse(await Request.Content!.ReadAsStringAsync(Token))!;
			var Operation = (string)Json["operationName"]!;
			lock (Operations)
				Operations.Add(Operation);
			var Body = Operation switch
			{
				"ME" => """{"data":{"me":{"id":"U1","firstName":"Ann","lastName":"Lee","company":"Expo"}}}""",
				"searchAttendees" when (string?)Json["variables"]?["criteria"]?["pageCriteria"]?["token"] is null =>
					"""{"data":{"searchAttendees":{"pagination":{"nextToken":"2"},"data":[{"id":"A1","firstName":"Cy","lastName":"Dow"}]}}}""",
				"searchAttendees" => """{"data":{"searchAttendees":{"data":[{"id":"A2","firstName":"Eve","lastName":"Poe"}]}}}""",
				_ => """{"data":null}""",
			};
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	[Fact]
	public async Task Extract_BuiltInDefinitionsAndAttendees()
	{
		var Service = new Service();
		var Shard = new Shard { ApiHost = ShardHosts.CreateHttps("cvent.test") };
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [new ApiClient(Shard, "token-1", HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Service)))] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Context = Store.Connect();
		// The five built-in definitions all belong to contacts.
		var Definitions = await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync();
		Assert.Equal(
			new[] { CustomFieldDefinitionPacketNames.Job_Title, CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldDefinitionPacketNames.Pronouns, CustomFieldDefinitionPacketNames.Biography, CustomFieldDefinitionPacketNames.Headline }.Order(),
			Definitions.Select(x => x.Final.Subject).Order());
		Assert.All(Definitions, x => Assert.Equal(MigrationDbContextTables.ContactPacket, x.Final.Parent.Type));
		Assert.Equal(CustomFieldDefinitionPacketKind.TextArea, Assert.Single(Definitions, x => x.Final.Subject == CustomFieldDefinitionPacketNames.Biography).Final.Kind);

		// Both pages of attendees are searched (a page without pagination is the last), but the
		// contact agent makes nothing of them.
		Assert.Equal(["ME", "searchAttendees", "searchAttendees"], Service.Operations);
		Assert.Empty(await Context.DbSet<ContactPacket>().ToListAsync());
	}
}
