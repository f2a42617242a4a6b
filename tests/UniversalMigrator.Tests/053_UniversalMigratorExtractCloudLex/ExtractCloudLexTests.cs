using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.CloudLex.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.CloudLex;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.CloudLex;

namespace UniversalMigrator.Tests.Extract.CloudLex;

/// <summary>
/// The CloudLex extractor against a local site that answers like the service: a signed-in client
/// finds its user, and each contact that the search finds is read by its id and type and comes into
/// the store with its phone numbers and e-mail addresses.
/// </summary>
public sealed class ExtractCloudLexTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;

	public ExtractCloudLexTests()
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
	}

	/// <summary>
	/// Answers the signed-in user, the contact search (under the path and keys that the service's
	/// tables give it here; the first page holds the contact, later pages are empty) and the contact
	/// of the id and type asked for.
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Request = Context.Request;
			var Text = await new StreamReader(Request.InputStream).ReadToEndAsync();
			var Page = Text.Length == 0 ? null : (long?)JsonNode.Parse(Text)!["PagingPageTag"];
			var Body = (Request.Url!.AbsolutePath, Page, Request.QueryString["SearchFilterTypeTag"]) switch
			{
				("/user/list", _, _) => """{"Id":7,"User_Email":"ann@firm.test","Firm_Name":"Lee Law","Is_Admin":1}""",
				("/PostSearchPath", 1, _) => """{"Data":[{"Id":11,"Type":"Client"}]}""",
				("/v1/contact/11", _, "Client") => """
					{"Id":11,"Type":"Client","First_Name":"Ann","Last_Name":"Lee","Email_Ids":"ann@lee.test, ann@home.test",
					 "Phone":[{"Id":"p1","Value":"555-0100","Phone_Type":"home","Is_Primary":1}],"Deleted":0}
					""",
				_ => """{"Data":[]}""",
			};
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	[Fact]
	public async Task Extract_TheContacts_WithTheirPhoneNumbersAndEmailAddresses()
	{
		var Host = ShardHosts.Create("http", HostName);
		var Token = new OAuthApiClientToken { AccessToken = "token", RefreshToken = "", Expires_At = DateTimeOffset.MaxValue, CookieName = "", CookieValue = "" };
		var Sender = HttpRequestMessageSenders.SendUsingHttpClient();
		var Client = ApiClient.FromSessionToken(new Shard { Name = "local", ApiHost1 = Host, ApiHost2 = Host, AppHost1 = Host }, Token, Sender, Sender);
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_Contact = new() { Include = true },
			Include_ContactPhoneNumber = new() { Include = true },
			Include_ContactEmailAddress = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		var ContactId = Frame.PrefixId(MigrationDbContextTables.ContactPacket, 11L);
		var Contact = await Context.DbSet<ContactPacket>().SingleAsync();
		Assert.Equal((ContactId, ContactPacketKind.Person, "Ann Lee", "Ann", "Lee"), (Contact.Id, Contact.Final.Kind, Contact.Final.FullName, Contact.Final.FirstName, Contact.Final.LastName));
		var Phone = await Context.DbSet<PhoneAddressPacket>().SingleAsync();
		Assert.Equal(("555-0100", true, AddressPacketLocation.Home, ContactId), (Phone.Final.PhoneNumber, Phone.Final.IsPrimary, Phone.Final.Location, Phone.Final.Parent.Id));
		// The e-mail ids come as one comma-separated text, one address each.
		var Emails = (await Context.DbSet<EmailAddressPacket>().ToListAsync()).OrderBy(x => x.Final.DisplayOrder).Select(x => x.Final.Value);
		Assert.Equal(["ann@lee.test", "ann@home.test"], Emails);
	}
}
