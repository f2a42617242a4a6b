/*
 * Runs the LegalServer extraction end to end against an in-process HTTP listener on a free
 * loopback port, then reads every packet table back from the test store. The constructor picks the
 * port and starts a background loop that answers each request from the fixed Answers table and
 * records its path in Asked. The test points the shard host at that listener and runs the engine
 * with organizations supplied in memory. It then checks that each record and link arrived with the
 * expected ids, names and statuses. Dispose closes the listener first, which ends the answer loop,
 * then releases the store and the download cache.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.LegalServer.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.LegalServer;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using LegalServerOptions = UniversalMigrator.Extract.LegalServer.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.LegalServer;

/// <summary>
/// The LegalServer extractor through its engine's own phase list with every include on: a user
/// account signs in to a local site that answers like the service.
/// </summary>
public sealed class ExtractLegalServerTests : IDisposable
{
	/// <summary>
	/// The engine writes into this store and the assertions read from it; it is released in
	/// Dispose.
	/// </summary>
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;
	/// <summary>
	/// A fresh temporary folder for each test instance, used as the document cache and deleted with
	/// its contents in Dispose.
	/// </summary>
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-legalserver-").FullName;
	/// <summary>
	/// Paths of every request the listener received. Handler tasks append to it concurrently, so
	/// every access takes its lock.
	/// </summary>
	private readonly List<string> Asked = [];

	/// <summary>
	/// Two of each listing (the first page; later pages are empty): users, people, matters (with
	/// their client, two assignments and a case contact), notes of a matter and of a person, tasks,
	/// events, documents with their files, and the task, event and document types and countries among
	/// the system lookups. The harmless mistake: task 52 and event 62 name no type, so they get no
	/// category link.
	/// </summary>
	private static readonly Dictionary<string, string> Answers = new()
	{
		["/users"] = """[{"id":7,"user_uuid":"u-7","first":"Ann","last":"Lee","email":"ann@firm.example","login":"ann","active":true},{"id":8,"user_uuid":"u-8","first":"Bob","middle":"J","last":"Ray","login":"bob","active":false}]""",
		["/person"] = """[{"id":21,"uuid":"p-21","first":"Cy","last":"Dow","email":"cy@dow.example","phone_mobile":"555-0101","active":true},{"id":22,"uuid":"p-22","first":"Eve","last":"Poe","phone_home":"555-0202","active":false}]""",
		["/matter"] = """[{"case_id":31,"matter_uuid":"m-31","case_number":"2024-1","client_full_name":"Cy Dow","first":"Cy","last":"Dow","date_opened":"2024-01-02","assignments":[{"uuid":"a-1","user":{"user_uuid":"u-7"},"type":{"lookup_value_name":"Primary"}},{"uuid":"a-2","user":{"user_uuid":"u-8"},"type":{"lookup_value_name":"Paralegal"}}],"contacts":[{"case_contact_uuid":"cc-1","contact_uuid":"p-22","case_contact_type":{"lookup_value_name":"Witness"}}]},{"case_id":32,"matter_uuid":"m-32","case_number":"2024-2","client_full_name":"Eve Poe","first":"Eve","last":"Poe","date_opened":"2024-02-03"}]""",
		["/note"] = """[{"id":41,"note_uuid":"n-41","subject":"Intake","body":"Called","active":true,"module":{"matter_uuid":"m-31"},"created_by":{"user_uuid":"u-7"}},{"id":42,"note_uuid":"n-42","subject":"Visit","body":"<p>Met</p>","is_html":true,"active":true,"module":{"contact_uuid":"p-21"}}]""",
		["/taskentry"] = """[{"id":51,"task_uuid":"t-51","active":true,"module":{"matter_uuid":"m-31"},"title":"File answer","list_date":null,"due_date":"2024-03-01","task_type":{"lookup_value_uuid":"tt-1"},"deadline":false,"deadline_type":null,"private":false,"completed":false,"completed_by":null,"completed_date":null,"users":[{"user_uuid":"u-7"}],"program":null,"statute_of_limitations":null,"created_by":null,"created_date":null},{"id":52,"task_uuid":"t-52","active":true,"module":{"contact_uuid":"p-22"},"title":"Call back","list_date":null,"due_date":null,"task_type":null,"deadline":false,"deadline_type":null,"private":false,"completed":true,"completed_by":null,"completed_date":"2024-03-02","users":[{"user_uuid":"u-8"}],"program":null,"statute_of_limitations":null,"created_by":null,"created_date":null}]""",
		["/event"] = """[{"id":61,"event_uuid":"e-61","title":"Hearing","location":"Court 2","event_type":{"lookup_value_uuid":"et-1"},"attendees":[{"user_uuid":"u-7"}],"matters":[{"matter_uuid":"m-31"}],"start_datetime":"2024-04-01T09:00:00+00:00","end_datetime":"2024-04-01T10:00:00+00:00"},{"id":62,"event_uuid":"e-62","title":"Clinic","all_day_event":true,"attendees":[{"user_uuid":"u-8"}],"matters":[{"matter_uuid":"m-32"}],"start_datetime":"2024-04-02T00:00:00+00:00"}]""",
		["/document_file"] = """[{"id":71,"uuid":"d-71","name":"lease.pdf","title":"Lease","download_url":"files/d-71","module":{"matter_uuid":"m-31"}},{"id":72,"uuid":"d-72","name":"id.png","title":"ID","download_url":"files/d-72","module":{"contact_uuid":"p-21"}}]""",
		["/files/d-71"] = "lease",
		["/files/d-72"] = "png",
		["/system_preset/task_type"] = """[{"id":1,"uuid":"tt-1","name":"Filing","active":true},{"id":2,"uuid":"tt-2","name":"Call","active":false}]""",
		["/system_preset/event_type"] = """[{"id":3,"uuid":"et-1","name":"Court","active":true},{"id":4,"uuid":"et-2","name":"Clinic","active":true}]""",
		["/system_preset/document_type"] = """[{"id":5,"uuid":"dt-1","name":"Pleading","active":true},{"id":6,"uuid":"dt-2","name":"Evidence","active":true}]""",
		["/system_preset/countries"] = """[{"id":7,"uuid":"c-1","name":"Canada","active":true,"list_order":1},{"id":8,"uuid":"c-2","name":"Mexico","active":true,"list_order":2}]""",
	};

	public ExtractLegalServerTests()
	{
		// Binding to port 0 lets the OS pick a free loopback port, and the lambda starts the
		// TcpListener so its endpoint carries the chosen number.
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		HostName = $"127.0.0.1:{((IPEndPoint)Port.LocalEndpoint).Port}";
		// The socket is released so the HttpListener can claim the same port through the prefix
		// below.
		Port.Stop();
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		// The answer loop runs unawaited for the life of the instance and stops when Dispose
		// closes the listener.
		_ = Task.Run(AnswerAsync);
	}

	public void Dispose()
	{
		// Closing the listener first makes the pending GetContextAsync throw, which ends
		// AnswerAsync before the store and cache go away.
		Listener.Close();
		Store.Dispose();
		// The delete is recursive because the folder may hold files from the run.
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Answers a listing's first page from <see cref="Answers"/> (the page number is the query's
	/// first value) and a file with its bytes; any other page or path gets an empty page.
	/// </summary>
	private async Task AnswerAsync()
	{
		// Each request is handed to its own task, so a slow answer does not hold up the next
		// GetContextAsync.
		while (Listener.IsListening)
		{
			HttpListenerContext Context;
			try
			{
				Context = await Listener.GetContextAsync();
			}
			catch (Exception)
			{
				// GetContextAsync throws once the listener is closed, and that is how the loop
				// ends during Dispose.
				return;
			}
			_ = Task.Run(async () =>
			{
				try
				{
					// Takes the value of the first query pair: for "?a=1&b=2", TrimStart and the
					// splits give "a=1" and then "1". With no query the result is an empty string,
					// so a listing gets an empty page.
					var Page = Context.Request.Url!.Query.TrimStart('?').Split('&')[0].Split('=').Last();
					lock (Asked)
						Asked.Add(Context.Request.Url.AbsolutePath);
					// Three cases. An unknown path gets an envelope with zero records. A value not
					// starting with '[' is file content and is sent as it stands. A listing is
					// wrapped in an envelope claiming two records, with the fixture as data on
					// page "1" and an empty array on any other page.
					var Body = Answers.GetValueOrDefault(Context.Request.Url.AbsolutePath) is not { } Data ? """{"page_number":1,"page_size":100,"total_records":0,"data":[]}"""
						: Data.StartsWith('[') == false ? Data
						: $$$"""{"page_number":1,"page_size":100,"total_records":2,"data":{{{(Page == "1" ? Data : "[]")}}}}""";
					await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
					// Closing the response sends the body and ends this request.
					Context.Response.Close();
				}
				catch (Exception)
				{
					// A page the walker no longer wants is dropped by the client mid-answer.
				}
			});
		}
	}

	/// <summary>
	/// Organizations are handed in place: their listing's path (334 <c>a.k.qt</c>) is a text not in
	/// this repository. The custom lookup lists (<c>a.k.qu</c>, <c>qv</c>) are not read by this job.
	/// </summary>
	private sealed class Companies : CompanyApiQuery
	{
		/// <summary>
		/// Yields the two organizations from memory instead of through a listing call. o-91 has a
		/// phone and no website, and o-92 is inactive with a website and no phone.
		/// </summary>
		protected override IAsyncEnumerable<CompanyJson> GetValuesAsync(CancellationToken Token) => new CompanyJson[]
		{
			new() { Id = 91, Uuid = "o-91", Name = "Dow LLC", Active = true, Phone = "555-0303" },
			new() { Id = 92, Uuid = "o-92", Name = "Poe Inc", Active = false, Website = "poe.example" },
		}.ToAsyncEnumerable();
	}

	/// <summary>
	/// Expected ids are built with the same Frame.PrefixId call as the stored ones, so the test
	/// does not hard-code the id format.
	/// </summary>
	private static string Id(string Table, string Uuid) => Frame.PrefixId(Table, Uuid);

	[Fact]
	public async Task Extract_EveryKind_ComesWithItsLinks()
	{
		// The shard's API host is the local listener's address, so every listing and file download
		// goes to AnswerAsync. The cache path gives downloaded document content a place to land.
		await EngineRun.RunAsync(EngineRun.EveryInclude(new LegalServerOptions
		{
			Authorization_Shard = new() { Enabled = true, Value = new Shard { Name = "local", ApiHost = ShardHosts.Create("http", HostName) } },
			Authorization_Users = new() { Enabled = true, Value = [new() { UserName = "ann", Password = "secret" }] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		}), Store, new RunLog(), new Companies { ApiClients = null! });

		// Table names passed to Id, so expected ids carry the same prefix as stored ones.
		string User = MigrationDbContextTables.UserPacket, Contact = MigrationDbContextTables.ContactPacket, Matter = MigrationDbContextTables.MatterPacket;
		using var Context = Store.Connect();
		// Order sorts the tuples element by element, so expected lists are written in id order.
		// u-7 has no middle name and reads back as an empty string. u-8 is inactive and becomes
		// Deleted, while inactive contacts below become Archived.
		Assert.Equal([(Id(User, "u-7"), "Ann", "", "Lee", "ann", PacketStatus.Active), (Id(User, "u-8"), "Bob", "J", "Ray", "bob", PacketStatus.Deleted)],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FirstName, x.Final.MiddleName, x.Final.LastName, x.Final.UserName, x.Final.Status)).Order());
		// People, organizations (handed in place) and each matter's client, which takes the matter's id.
		Assert.Equal([(Id(Contact, "o-91"), ContactPacketKind.Company, "Dow LLC", PacketStatus.Active), (Id(Contact, "o-92"), ContactPacketKind.Company, "Poe Inc", PacketStatus.Archived),
			(Id(Contact, "p-21"), ContactPacketKind.Person, "Cy Dow", PacketStatus.Active), (Id(Contact, "p-22"), ContactPacketKind.Person, "Eve Poe", PacketStatus.Archived),
			(Id(Matter, "m-31"), ContactPacketKind.Person, "Cy Dow", PacketStatus.Active), (Id(Matter, "m-32"), ContactPacketKind.Person, "Eve Poe", PacketStatus.Active)],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Kind, x.Final.FullName, x.Final.Status)).Order());
		// Each phone hangs off its contact, whatever field it came from: mobile for p-21, home for
		// p-22, the company phone for o-91.
		Assert.Equal([("555-0101", Id(Contact, "p-21")), ("555-0202", Id(Contact, "p-22")), ("555-0303", Id(Contact, "o-91"))],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.PhoneNumber, x.Final.Parent.Id)).Order());
		// Only person p-21 has an email; the email on user u-7 yields no email packet.
		Assert.Equal([("cy@dow.example", Id(Contact, "p-21"))], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)));
		Assert.Equal([("poe.example", Id(Contact, "o-92"))], (await Context.DbSet<WebAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)));
		// Each matter's client contact id equals the matter's own id, which matches the client
		// contacts asserted above.
		Assert.Equal([(Id(Matter, "m-31"), "2024-1", "Cy Dow", Id(Matter, "m-31")), (Id(Matter, "m-32"), "2024-2", "Eve Poe", Id(Matter, "m-32"))],
			(await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject, x.Final.ClientContact.Id)).Order());
		// Assignments give user participants with their assignment type as role, and the case
		// contact gives p-22 with role Witness. Matter m-32 has neither.
		Assert.Equal([(Id(Contact, "p-22"), "Witness"), (Id(User, "u-7"), "Primary"), (Id(User, "u-8"), "Paralegal")],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.Participant.Role)).Order());
		// Note n-42 has no created_by, so its creator id reads back empty. n-41's parent is a
		// matter and n-42's is a person.
		Assert.Equal([(Id(MigrationDbContextTables.NotePacket, "n-41"), "Intake", Id(Matter, "m-31"), Id(User, "u-7")), (Id(MigrationDbContextTables.NotePacket, "n-42"), "Visit", Id(Contact, "p-21"), "")],
			(await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Parent.Id, x.Final.Created.By.Id)).Order());
		// Inactive task type tt-2 is kept but marked Archived.
		Assert.Equal([("Call", PacketStatus.Archived), ("Filing", PacketStatus.Active)], (await Context.DbSet<TaskEntryCategoryPacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.Status)).Order());
		// A completed value of true maps to Completed, and false maps to Incomplete.
		Assert.Equal([("Call back", TaskEntryPacketStage.Completed), ("File answer", TaskEntryPacketStage.Incomplete)], (await Context.DbSet<TaskEntryPacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.Stage)).Order());
		// The single link, to tt-1, comes from task 51's task_type.
		Assert.Equal([Id(MigrationDbContextTables.TaskEntryCategoryPacket, "tt-1")], (await Context.DbSet<TaskEntryCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => x.Final.TaskEntryCategory.Id));
		Assert.Equal([Id(User, "u-7"), Id(User, "u-8")], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => x.Final.AssignedTo.Id).Order());
		// Related entities come from each task's module: a matter for t-51 and a contact for t-52.
		Assert.Equal([Id(Contact, "p-22"), Id(Matter, "m-31")], (await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).Select(x => x.Final.RelatedTo.Id).Order());
		Assert.Equal(["Clinic", "Court"], (await Context.DbSet<CalendarEntryCategoryPacket>().ToListAsync()).Select(x => x.Final.Subject).Order());
		// Event 62 has no location and reads back as an empty string.
		Assert.Equal([("Clinic", ""), ("Hearing", "Court 2")], (await Context.DbSet<CalendarEntryPacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.Location)).Order());
		Assert.Equal([Id(MigrationDbContextTables.CalendarEntryCategoryPacket, "et-1")], (await Context.DbSet<CalendarEntryCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => x.Final.CalendarEntryCategory.Id));
		// Each event's attendees become its participants.
		Assert.Equal([Id(User, "u-7"), Id(User, "u-8")], (await Context.DbSet<CalendarEntryParticipatingEntityPacket>().ToListAsync()).Select(x => x.Final.Participant.Id).Order());
		Assert.Equal([Id(Matter, "m-31"), Id(Matter, "m-32")], (await Context.DbSet<CalendarEntryRelatedEntityPacket>().ToListAsync()).Select(x => x.Final.RelatedTo.Id).Order());
		Assert.Equal(["Evidence", "Pleading"], (await Context.DbSet<DocumentCategoryPacket>().ToListAsync()).Select(x => x.Final.Subject).Order());
		// Each country field gets its own copy of the country list.
		Assert.Equal(4, (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Count(x => x.Final.Subject == "Canada"));
		// The documents are downloaded; the job keeps no document record.
		Assert.Contains("/files/d-71", Asked);
		// The file paths come from each document's download_url, so these requests show that both
		// downloads happened.
		Assert.Contains("/files/d-72", Asked);
	}
}
