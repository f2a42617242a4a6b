using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json.Nodes;
using Framework;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.TimeSolv.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using ApiClientInfoAgent = UniversalMigrator.Common.TimeSolv.Agents.ApiClientInfoAgent;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.TimeSolv;

namespace UniversalMigrator.Tests.Extract.TimeSolv;

/// <summary>
/// The time-and-billing extractor's contacts, read page by page through the engine's own phases,
/// against an in-memory service.
/// </summary>
public sealed class ExtractTimeSolvTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Lists the users (one) and the contacts one per page, two pages; a page past the last is empty.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Path = Request.RequestUri!.AbsolutePath;
			var Body = Request.Content is null ? null : JsonNode.Parse(await Request.Content.ReadAsStringAsync(Token));
			var Page = (int?)Body?["PageNumber"];
			var Text = Path switch
			{
				"/api/Reporting/Users" => Page == 1 ? """{"PagedUsers":[{"Id":3}]}""" : """{"PagedUsers":[]}""",
				"/api/Reporting/User" => """{"User":{"Id":3}}""",
				"/api/Reporting/Contacts" => Page switch
				{
					1 => """{"PagedContact":[{"Id":7,"FirstName":"Ann","LastName":"Lee","Email":"ann@lee.test"}]}""",
					2 => """{"PagedContact":[{"Id":8,"LastName":"Smith"}]}""",
					_ => """{"PagedContact":[]}""",
				},
				_ => "{}",
			};
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Text, Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// A client sending through the in-memory service (the client builds its own sender, so the test
	/// puts its own in place).
	/// </summary>
	private static ApiClient Connect(Service Service)
	{
		var Client = new ApiClient(new Shard { Name = "Test", HostName = "timesolv.test/" }, "token-1");
		typeof(ApiClient).GetField("<DefaultSender>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic)!
			.SetValue(Client, HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Service)));
		return Client;
	}

	[Fact]
	public async Task Extract_Contacts_ReadsEveryPageIntoContactsWithTheirEmail()
	{
		var Service = new Service();
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect(Service)] },
			Include_Contact = new() { Include = true },
			Include_ContactEmailAddress = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<ContactContactAgent>()));

		using var Context = Store.Connect();
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Final.LastName).ToList();
		Assert.Equal(["Ann Lee", "Smith"], Contacts.Select(x => x.Final.FullName));
		// Only Ann has an e-mail; it hangs off her contact.
		var Email = Assert.Single(await Context.DbSet<EmailAddressPacket>().ToListAsync());
		Assert.Equal(("ann@lee.test", Contacts[0].Id), (Email.Final.Value, Email.Final.Parent.Id));
	}
}
