using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.VFairs.Agents;
using UniversalMigrator.Connectivity.VFairs;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.VFairs;

namespace UniversalMigrator.Tests.Extract.VFairs;

/// <summary>
/// The virtual-event extractor against an in-memory service: the signed-in user is read, then the
/// session categories, the sessions and the attendees (with their notes, custom values and booth)
/// are extracted through the engine's phases into the store.
/// </summary>
public sealed class ExtractVFairsTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Answers each listing by its path; attendees come on the first page only.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Body = Request.RequestUri!.PathAndQuery switch
			{
				"/api/users/getCurrentUser" => """{"Success":true,"Data":{"user":{"Id":"U1","first_name":"Ann","last_name":"Lee","app_id":"A1","username":"ann"}}}""",
				"/api/groups/getAdminGroups" => """{"Success":true,"Data":{"groups":[{"Id":"G1","active":"1","name":"Keynotes","sequence":"2"},{"Id":"G2","active":"0","name":"Old","sequence":"3"}]}}""",
				"/api/webinars/listWebinars" => """{"Success":true,"Data":{"webinars":[{"Id":"W1","title":"Opening","status":"1","utc_start_time":"2024-05-01 10:00:00","end_time":"01:30:00","location":"Hall A","multiple_webinar_group_id":"G1,G1,","sequence":"1"}]}}""",
				var x when x.StartsWith("/api/contacts/getContacts") && x.Contains("pageNumber=1&") || x.EndsWith("pageNumber=1") => """
					{"Success":true,"data":[{"Id":5,"booth_id":7,"first_name":"Cy","last_name":"Dow","industry_name":null,"user_headline":null,"user_type":"attendee",
					 "usernotes":[{"Id":"N1","notes":"Met at the booth","saved_for_id":null}],
					 "userdetails":[{"id":"F1","record_name":"Size","record_value":"M"}]}]}
					""",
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

	[Fact]
	public async Task Extract_SessionsAndAttendees()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect()] },
			Include_CalendarEntryCategory = new() { Include = true },
			Include_CalendarEntry = new() { Include = true },
			Include_CalendarEntryCategoryParticipatingCalendarEntry = new() { Include = true },
			Include_Contact = new() { Include = true },
			Include_ContactRelatedContact = new() { Include = true },
			Include_ContactNote = new() { Include = true },
			Include_ContactCustomFieldValue = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.EventCategoryAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.EventAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactSummaryAgent>()));

		using var Context = Store.Connect();
		// A category whose flag is "0" is inactive.
		var Categories = (await Context.DbSet<CalendarEntryCategoryPacket>().ToListAsync()).OrderBy(x => x.Final.Subject).Select(x => (x.Final.Subject, x.Final.Status, x.Final.DisplayOrder));
		Assert.Equal([("Keynotes", PacketStatus.Active, 2L), ("Old", PacketStatus.Archived, 3L)], Categories);

		// The session's end time is its length, added to its start; a repeated category links once.
		var Session = Assert.Single(await Context.DbSet<CalendarEntryPacket>().ToListAsync());
		Assert.Equal(("Opening", "Hall A", PacketStatus.Active), (Session.Final.Subject, Session.Final.Location, Session.Final.Status));
		Assert.Equal(TimeSpan.FromMinutes(90), Session.Final.Date.Till - Session.Final.Date.From);
		var Link = Assert.Single(await Context.DbSet<CalendarEntryCategoryParticipatingEntityPacket>().ToListAsync());
		Assert.Equal((Categories.First().Subject, Session.Id), ((await Context.DbSet<CalendarEntryCategoryPacket>().SingleAsync(x => x.Id == Link.Final.CalendarEntryCategory.Id)).Final.Subject, Link.Final.Participant.Id));

		// The attendee works for the booth's contact, and keeps the note and the custom value.
		var Contact = Assert.Single(await Context.DbSet<ContactPacket>().ToListAsync());
		Assert.Equal(("Cy Dow", ContactPacketKind.Person), (Contact.Final.FullName, Contact.Final.Kind));
		var Employer = Assert.Single(await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync());
		Assert.Equal((Frame.PrefixId("booth", 7), Contact.Id), (Employer.Final.Parent.Id, Employer.Final.Child.Id));
		Assert.Equal([("Met at the booth", Contact.Id)], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Description.Text, x.Final.Parent.Id)));
		Assert.Equal([("F1", "M")], (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.CustomFieldDefinition.Id, x.Final.Value)));
	}
}
