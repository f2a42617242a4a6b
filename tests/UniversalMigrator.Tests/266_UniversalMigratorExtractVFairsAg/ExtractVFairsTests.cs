using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.VFairs;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.VFairs;

namespace UniversalMigrator.Tests.Extract.VFairs;

/// <summary>
/// The virtual-event extractor through its engine's phases against an in-memory service: the
/// signed-in user is read, then the session categories, the sessions, the booths (with their
/// addresses) and the attendees (with their notes, custom values, booth and contact card) are
/// extracted into the store.
/// </summary>
public sealed class ExtractVFairsTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Answers each listing by its path; attendees come on the first page only. Booth 9 has no
	/// details and attendee 6 no contact card: both are passed over.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Body = Request.RequestUri!.PathAndQuery switch
			{
				"/api/users/getCurrentUser" => """{"Success":true,"Data":{"user":{"Id":"U1","first_name":"Ann","last_name":"Lee","app_id":"A1","username":"ann"}}}""",
				"/api/groups/getAdminGroups" => """{"Success":true,"Data":{"groups":[{"Id":"G1","active":"1","name":"Keynotes","sequence":"2"},{"Id":"G2","active":"0","name":"Old","sequence":"3"}]}}""",
				"/api/webinars/listWebinars" => """
					{"Success":true,"Data":{"webinars":[{"Id":"W1","title":"Opening","status":"1","utc_start_time":"2024-05-01 10:00:00","end_time":"01:30:00","location":"Hall A","multiple_webinar_group_id":"G1,G1,","sequence":"1"},
					 {"Id":"W2","title":"Closing","status":"1","utc_start_time":"2024-05-02 16:00:00","end_time":"00:45:00","location":"Hall B","multiple_webinar_group_id":"G2","sequence":"2"}]}}
					""",
				"/api/booths/listBooths" => """
					{"Success":true,"Data":{"data":[{"Id":"7","name":"Acme","booth_type":"1","sequence":"1","status":"1","is_hide":"0"},{"Id":"8","name":"Bolt","booth_type":"1","sequence":"2","status":"1","is_hide":"1"},
					 {"Id":"9","name":"Gone","booth_type":"1","sequence":"3","status":"0","is_hide":"0"}]}}
					""",
				"/api/booths/getBooth/7" => """
					{"Success":true,"Data":{"booth_details":{"booth_id":7,"booth_name":"Acme","booth_company_url":"https://acme.test","address":"1 Main St","city":"Leeds","country":"UK","email_address":"hi@acme.test","json_config":{"linkedin_url":"acme"}},
					 "links":[{"Id":"L1","micsId":"L1","micsLabel":"Sales","lam_email":"sales@acme.test","url":"https://acme.test/sales"}]}}
					""",
				"/api/booths/getBooth/8" => """{"Success":true,"Data":{"booth_details":{"booth_id":8,"booth_name":"Bolt","email_address":"hi@bolt.test","hide":1,"isdeleted":1}}}""",
				"/api/booths/getBooth/9" => """{"Success":true,"Data":{}}""",
				var x when x.StartsWith("/api/contacts/getContacts") && x.Contains("pageNumber=1&") || x.EndsWith("pageNumber=1") => """
					{"Success":true,"data":[{"Id":5,"booth_id":7,"first_name":"Cy","last_name":"Dow","industry_name":null,"user_headline":null,"user_type":"attendee",
					 "usernotes":[{"Id":"N1","notes":"Met at the booth","saved_for_id":null}],
					 "userdetails":[{"id":"F1","record_name":"Size","record_value":"M"}]},
					 {"Id":6,"booth_id":8,"first_name":"Di","last_name":null,"industry_name":null,"user_headline":null,"user_type":"attendee","usernotes":[],"userdetails":[{"id":"F1","record_name":"Size","record_value":"S"}]}]}
					""",
				"/api/contacts/getContact?id_contact=5" => """
					{"Success":true,"Data":{"contact_card":[{"key":"email","field_name":"Email","field_value":"cy@dow.test"},{"key":"phone","field_name":"Phone","field_value":"555-0105"},
					 {"key":"company_name","field_name":"Company","field_value":"Dow Ltd"},{"key":"twitter_url","field_name":"X","field_value":"cydow"}]}}
					""",
				"/api/contacts/getContact?id_contact=6" => """{"Success":true,"Data":{}}""",
				_ => """{"Success":true,"data":[]}""",
			};
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// A client sending through the in-memory service (the client has no public constructor: it
	/// signs in with its own sender, so the test builds it as its factories do).
	/// </summary>
	private static ApiClient Connect() => (ApiClient)Activator.CreateInstance(typeof(ApiClient), BindingFlags.Instance | BindingFlags.NonPublic, null,
		[Shards.NA, "token-1", HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(new Service()))], null)!;

	private static string Contact(long Id) => Frame.PrefixId("contact", Id);

	private static string Booth(long Id) => Frame.PrefixId("booth", Id);

	private static async Task<List<(string Parent, string Value)>> Addresses<TPacket>(MigrationDbContext Context, Func<TPacket, string> Value) where TPacket : AddressPacket, new()
		=> (await Context.DbSet<TPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, Value(x.Final))).Order().ToList();

	[Fact]
	public async Task Extract_SessionsBoothsAndAttendees()
	{
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect()] },
		}), Store, new RunLog());

		using var Context = Store.Connect();
		// A category whose flag is "0" is inactive.
		var Categories = (await Context.DbSet<CalendarEntryCategoryPacket>().ToListAsync()).OrderBy(x => x.Final.Subject).Select(x => (x.Id, x.Final.Subject, x.Final.Status, x.Final.DisplayOrder)).ToList();
		Assert.Equal([("Keynotes", PacketStatus.Active, 2L), ("Old", PacketStatus.Archived, 3L)], Categories.Select(x => (x.Subject, x.Status, x.DisplayOrder)));

		// A session's end time is its length, added to its start; a repeated category links once.
		var Sessions = (await Context.DbSet<CalendarEntryPacket>().ToListAsync()).OrderBy(x => x.Final.Subject).ToList();
		Assert.Equal([("Closing", "Hall B", PacketStatus.Active, TimeSpan.FromMinutes(45)), ("Opening", "Hall A", PacketStatus.Active, TimeSpan.FromMinutes(90))],
			Sessions.Select(x => (x.Final.Subject, x.Final.Location, x.Final.Status, x.Final.Date.Till - x.Final.Date.From)));
		Assert.Equal([(Categories[0].Id, Sessions[1].Id), (Categories[1].Id, Sessions[0].Id)],
			(await Context.DbSet<CalendarEntryCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntryCategory.Id, x.Final.Participant.Id)).OrderBy(x => x.Item2));

		// Each attendee, and each booth with details; a hidden booth that is deleted reads as deleted.
		Assert.Equal([(Booth(7), "Acme", PacketStatus.Active), (Booth(8), "Bolt", PacketStatus.Deleted), (Contact(5), "Cy Dow", PacketStatus.Active), (Contact(6), "Di", PacketStatus.Active)],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName, x.Final.Status)).Order());
		// An attendee works for its booth's contact.
		Assert.Equal([(Booth(7), Contact(5)), (Booth(8), Contact(6))], (await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Child.Id)).Order());
		Assert.Equal([("Met at the booth", Contact(5))], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Description.Text, x.Final.Parent.Id)));
		Assert.Equal([(Contact(5), "F1", "M"), (Contact(5), Frame.AggregateId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Name), "Dow Ltd"), (Contact(6), "F1", "S")],
			(await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value)).Order());

		// The booths' and the contact card's addresses, each under its contact.
		Assert.Equal([(Booth(7), "hi@acme.test"), (Booth(7), "sales@acme.test"), (Booth(8), "hi@bolt.test"), (Contact(5), "cy@dow.test")], await Addresses<EmailAddressPacket>(Context, x => x.Value));
		Assert.Equal([(Booth(7), "https://acme.test"), (Booth(7), "https://acme.test/sales")], await Addresses<WebAddressPacket>(Context, x => x.Value));
		Assert.Equal([(Booth(7), "Leeds")], await Addresses<PostalAddressPacket>(Context, x => x.City));
		Assert.Equal([(Contact(5), "555-0105")], await Addresses<PhoneAddressPacket>(Context, x => x.PhoneNumber));
		Assert.Equal([(Booth(7), "acme"), (Contact(5), "cydow")], await Addresses<SocialAddressPacket>(Context, x => x.Alias));
	}
}
