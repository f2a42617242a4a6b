using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.MailChimp.Agents;
using UniversalMigrator.Connectivity.MailChimp;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.MailChimp;

namespace UniversalMigrator.Tests.Extract.MailChimp;

/// <summary>
/// The mailing-list extractor against an in-memory service: the account is read, then the
/// audiences, their tags, their subscribers and the subscribers' notes are extracted through the
/// engine's phases into the store.
/// </summary>
public sealed class ExtractMailChimpTests : IDisposable
{
	private readonly TestStore Store = new();

	/// <summary>
	/// The client library's stand-in sends through one shared client of its own; the test puts its
	/// service in that client's place for the run and gives the old handler back after.
	/// </summary>
	private static readonly HttpClient Shared = (HttpClient)typeof(global::MailChimp.Net.MailChimpManager).Assembly
		.GetType("MailChimp.Net.Logic.ApiConnection")!.GetField("Client", BindingFlags.Static | BindingFlags.NonPublic)!.GetValue(null)!;

	private static readonly FieldInfo Handler = typeof(HttpMessageInvoker).GetField("_handler", BindingFlags.Instance | BindingFlags.NonPublic)!;

	private readonly object Original = Handler.GetValue(Shared)!;

	public ExtractMailChimpTests() => Handler.SetValue(Shared, new Service());

	public void Dispose()
	{
		Handler.SetValue(Shared, Original);
		Store.Dispose();
	}

	/// <summary>
	/// Answers each collection by its path (every page alike: the pager stops at a page with
	/// nothing new); a subscriber's notes are asked for by the hash of the address.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			Assert.Equal("us6.api.mailchimp.com", Request.RequestUri!.Host);
			var Body = Request.RequestUri.AbsolutePath switch
			{
				"/3.0/" => """{"account_id":"A1","login_id":"L1","email":"ann@shop.test","first_name":"Ann","last_name":"Lee","role":"admin"}""",
				"/3.0/lists" => """{"lists":[{"id":"L1","name":"Customers"}]}""",
				"/3.0/lists/L1/segments" => """{"segments":[{"id":3,"name":"VIP"}]}""",
				"/3.0/lists/L1/members" => """
					{"members":[{"id":"H1","list_id":"L1","email_address":"Cy@Dow.test","tags":[{"id":3}],
					 "merge_fields":{"FNAME":"Cy","LNAME":"Dow","PHONE":"","COMPANY":"Dow Ltd","ADDRESS":{"addr1":"1 Main St","city":"Austin","state":"TX","zip":"78701","country":"US"}}}]}
					""",
				var x when x == $"/3.0/lists/L1/members/{Convert.ToHexStringLower(System.Security.Cryptography.MD5.HashData("cy@dow.test"u8))}/notes" => """{"notes":[{"id":9,"email_id":"H1","note":"Called back"}]}""",
				_ => "{}",
			};
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	[Fact]
	public async Task Extract_AudiencesSubscribersAndNotes()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [new ApiClient("us6", "token-1")] },
			Include_ContactCategory = new() { Include = true },
			Include_Tag = new() { Include = true },
			Include_Contact = new() { Include = true },
			Include_ContactCategoryParticipatingContact = new() { Include = true },
			Include_ContactEmailAddress = new() { Include = true },
			Include_ContactPhoneNumber = new() { Include = true },
			Include_ContactPostalAddress = new() { Include = true },
			Include_TagRelatedContact = new() { Include = true },
			Include_ContactNote = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Module.Agents.ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.ListAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ListSegmentAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MemberAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.NoteAgent>()));

		using var Context = Store.Connect();
		var Audience = Assert.Single(await Context.DbSet<ContactCategoryPacket>().ToListAsync());
		Assert.Equal("Customers", Audience.Final.Subject);
		var Tag = Assert.Single(await Context.DbSet<TagPacket>().ToListAsync());
		Assert.Equal("VIP", Tag.Final.Subject);

		// The subscriber is a contact in its audience with its tag; a blank phone makes no phone.
		var Contact = Assert.Single(await Context.DbSet<ContactPacket>().ToListAsync());
		Assert.Equal(("Cy", "Dow"), (Contact.Final.FirstName, Contact.Final.LastName));
		Assert.Equal([(Audience.Id, Contact.Id)], (await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.ContactCategory.Id, x.Final.Participant.Id)));
		Assert.Equal([(Tag.Id, Contact.Id)], (await Context.DbSet<TagRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Tag.Id, x.Final.RelatedTo.Id)));
		Assert.Equal(["Cy@Dow.test"], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => x.Final.Value));
		Assert.Empty(await Context.DbSet<PhoneAddressPacket>().ToListAsync());
		Assert.Equal([("Austin", "TX", "78701")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.City, x.Final.Region, x.Final.PostalCode)));

		// The note is read by the hash of the lower-cased address and belongs to the subscriber.
		var Note = Assert.Single(await Context.DbSet<NotePacket>().ToListAsync());
		Assert.Equal(("Called back", Contact.Id), (Note.Final.Description.Text, Note.Final.Parent.Id));
	}
}
