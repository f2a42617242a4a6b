using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.MailChimp;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.MailChimp;

namespace UniversalMigrator.Tests.Extract.MailChimp;

/// <summary>
/// The mailing-list extractor, as its engine joins its agents with every include on, against a
/// stand-in for the service: the account is read, then the audiences, their tags, their subscribers
/// (with their emails, phones, addresses, tags and employer) and the subscribers' notes.
/// </summary>
public sealed class ExtractMailChimpTests : IDisposable
{
	private readonly TestStore Store = new();

	/// <summary>
	/// The client library's stand-in sends through one shared client of its own to the service's
	/// host; the test puts its service in that client's place for the run and gives the old handler
	/// back after.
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

	private static string Hash(string Email) => Convert.ToHexStringLower(System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(Email)));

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
				"/3.0/lists" => """{"lists":[{"id":"L1","name":"Customers"},{"id":"L2","name":"Suppliers"}]}""",
				"/3.0/lists/L1/segments" => """{"segments":[{"id":3,"name":"VIP","created_at":"2024-01-02T00:00:00+00:00"}]}""",
				"/3.0/lists/L2/segments" => """{"segments":[{"id":4,"name":"Late payer"}]}""",
				// Eve's phone is blank: she gets no phone.
				"/3.0/lists/L1/members" => """
					{"members":[{"id":"H1","list_id":"L1","email_address":"Cy@Dow.test","tags":[{"id":3}],
					 "merge_fields":{"FNAME":"Cy","LNAME":"Dow","PHONE":"555-0101","COMPANY":"Dow Ltd","ADDRESS":{"addr1":"1 Main St","city":"Austin","state":"TX","zip":"78701","country":"US"}}},
					 {"id":"H2","list_id":"L1","email_address":"eve@fox.test","tags":[],
					 "merge_fields":{"FNAME":"Eve","LNAME":"Fox","PHONE":"","COMPANY":"","ADDRESS":{"addr1":"2 Elm St","city":"Dallas","state":"TX","zip":"75201","country":"US"}}}]}
					""",
				"/3.0/lists/L2/members" => """
					{"members":[{"id":"H3","list_id":"L2","email_address":"gus@hay.test","tags":[{"id":4}],
					 "merge_fields":{"FNAME":"Gus","LNAME":"Hay","PHONE":"555-0103","COMPANY":"Hay Inc","ADDRESS":""}}]}
					""",
				var x when x == $"/3.0/lists/L1/members/{Hash("cy@dow.test")}/notes" => """{"notes":[{"id":9,"email_id":"H1","note":"Called back"}]}""",
				var x when x == $"/3.0/lists/L2/members/{Hash("gus@hay.test")}/notes" => """{"notes":[{"id":10,"email_id":"H3","note":"Sent samples"}]}""",
				_ => "{}",
			};
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	[Fact]
	public async Task Extract_AudiencesTagsSubscribersAndNotes()
	{
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [new ApiClient("us6", "token-1")] },
		}), Store, new RunLog());

		using var Context = Store.Connect();
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];

		Assert.Equal(["list,L1 Customers", "list,L2 Suppliers"], await Rows<ContactCategoryPacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal(["tag,3 VIP 2024", "tag,4 Late payer "], await Rows<TagPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Created.At?.Year}"));

		// Each subscriber is a contact in its audience with its tags, email, phone, address and
		// employer.
		Assert.Equal(["member,H1 Cy Dow", "member,H2 Eve Fox", "member,H3 Gus Hay"], await Rows<ContactPacket>(x => $"{x.Id} {x.Final.FirstName} {x.Final.LastName}"));
		Assert.Equal(["list,L1 member,H1", "list,L1 member,H2", "list,L2 member,H3"], await Rows<ContactCategoryParticipatingEntityPacket>(x => $"{x.Final.ContactCategory.Id} {x.Final.Participant.Id}"));
		Assert.Equal(["tag,3 member,H1", "tag,4 member,H3"], await Rows<TagRelatedEntityPacket>(x => $"{x.Final.Tag.Id} {x.Final.RelatedTo.Id}"));
		Assert.Equal(["member,H1 Cy@Dow.test", "member,H2 eve@fox.test", "member,H3 gus@hay.test"], await Rows<EmailAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"));
		Assert.Equal(["member,H1 555-0101", "member,H3 555-0103"], await Rows<PhoneAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.PhoneNumber}"));
		Assert.Equal(["member,H1 1 Main St Austin TX 78701", "member,H2 2 Elm St Dallas TX 75201"], await Rows<PostalAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Street1} {x.Final.City} {x.Final.Region} {x.Final.PostalCode}"));
		Assert.Equal([$"member,H1 mm_cnt_Contact,{CustomFieldDefinitionPacketNames.Employer_Name} Dow Ltd", $"member,H3 mm_cnt_Contact,{CustomFieldDefinitionPacketNames.Employer_Name} Hay Inc"],
			await Rows<CustomFieldValuePacket>(x => $"{x.Final.Parent.Id} {x.Final.CustomFieldDefinition.Id} {x.Final.Value}"));

		// The notes are read by the hash of the lower-cased address and belong to their subscribers.
		Assert.Equal(["member,H1 Called back", "member,H3 Sent samples"], await Rows<NotePacket>(x => $"{x.Final.Parent.Id} {x.Final.Description.Text}"));
	}
}
