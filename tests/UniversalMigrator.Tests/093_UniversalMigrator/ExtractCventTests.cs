using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Cvent.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Cvent;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Cvent;

namespace UniversalMigrator.Tests.Extract.Cvent;

/// <summary>
/// The event-attendee extractor against an in-memory GraphQL service: the signed-in attendee is
/// read, then the built-in contact custom field definitions are made and the attendees are read
/// through the engine's phases.
/// </summary>
public sealed class ExtractCventTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Answers each operation by its name and keeps the names asked for.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		public List<string> Operations { get; } = [];

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Operation = (string)JsonNode.Parse(await Request.Content!.ReadAsStringAsync(Token))!["operationName"]!;
			lock (Operations)
				Operations.Add(Operation);
			var Body = Operation switch
			{
				"ME" => """{"data":{"me":{"id":"U1","firstName":"Ann","lastName":"Lee","company":"Expo"}}}""",
				"searchAttendees" => """{"data":{"searchAttendees":{"pagination":{"nextToken":null},"data":[{"id":"A1","firstName":"Cy","lastName":"Dow"}]}}}""",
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
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [new ApiClient(Shard, "token-1", HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Service)))] },
			Include_ContactCustomFieldDefinition = new() { Include = true },
			Include_Contact = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Module.Agents.ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.StaticDataAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>()));

		using var Context = Store.Connect();
		// The five built-in definitions all belong to contacts.
		var Definitions = await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync();
		Assert.Equal(
			new[] { CustomFieldDefinitionPacketNames.Job_Title, CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldDefinitionPacketNames.Pronouns, CustomFieldDefinitionPacketNames.Biography, CustomFieldDefinitionPacketNames.Headline }.Order(),
			Definitions.Select(x => x.Final.Subject).Order());
		Assert.All(Definitions, x => Assert.Equal(MigrationDbContextTables.ContactPacket, x.Final.Parent.Type));
		Assert.Equal(CustomFieldDefinitionPacketKind.TextArea, Assert.Single(Definitions, x => x.Final.Subject == CustomFieldDefinitionPacketNames.Biography).Final.Kind);

		// The attendees are searched, but the contact agent makes nothing of them.
		Assert.Equal(["ME", "searchAttendees"], Service.Operations);
		Assert.Empty(await Context.DbSet<ContactPacket>().ToListAsync());
	}
}
