using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.Galnonix;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Inject.Galnonix;

namespace UniversalMigrator.Tests.Inject.Galnonix;

/// <summary>
/// The Galnonix loader, as its engine joins its agents with every include on, against a stand-in for
/// the service (the client sends through its own sender, so the stand-in answers in its place): the
/// store's users, practice areas, contacts, task and expense templates, rate classes, matters and
/// time, expense and fee entries are posted in the engine's order, each naming the ids the service
/// gave the records it links to. A time or fee entry is read back by a path, and the firm's posting
/// references by a list, whose text is not in this repository (`EndpointPaths.cs`): the entries keep
/// no id of their own, and the expense entries stop at the posting references (the error is
/// expected). The options offer invoices, but the module has no invoice agent.
/// </summary>
public sealed class InjectGalnonixTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Answers the firm's lists and keeps each posted record under a new id (an entry's id from its
	/// bulk result), reading it back by that id.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		public List<(string Path, string Id, JsonNode Body)> Posted { get; } = [];

		private static readonly Dictionary<string, string> Lists = new()
		{
			["/User/Data/ListInternalAsync/0/1/asc/0.json"] = """[{"Id":"u1","FullName":"Ann Lee","DisplayName":"alee","EMail":"ann@firm.test"},{"Id":"u9","FullName":"Firm Support","DisplayName":"Support","EMail":"support@firm.test"}]""",
			["/dynamic/API/V1/groups"] = $$"""[{"Id":"g1","Name":"{{GroupNames.PowerUsers}}","Description":""},{"Id":"g2","Name":"Staff","Description":""}]""",
			["/dynamic/API/V1/billinggroups"] = """[{"Id":"bg1","Name":"Default"}]""",
			["/dynamic/API/V1/casefilegroups"] = """[{"Id":"cg1","Name":"Default"}]""",
			["/dynamic/API/V1/taxgroups"] = """[{"Id":"tg1","Name":"Exempt"}]""",
			["/dynamic/API/V1/interestgroups"] = """[{"Id":"ig1","Name":"Default","Description":"","CalcInterestFromGraceDate":false,"CompoundFrequency":0,"CompoundFrequencyEnum":"","GraceDaysAllowed":0,"RateDates":[],"Status":0}]""",
			["/dynamic/API/V1/programs"] = """[{"Id":"pa1","Name":"Default","Description":"General","Billable":true,"ExtraFlags":0,"Modified":"2024-01-01T00:00:00Z","Status":0,"TransactionLevyType":""}]""",
			["/dynamic/API/V1/rateclasses"] = """[{"Id":"rc1","Name":"Standard","Description":"","ParentRateGroupId":"","Rates":[],"SubRateGroup":[]}]""",
			["/dynamic/API/V1/taskcodes"] = """[{"Id":"tk1","Name":"FEE","BillUsage":"TRUE"},{"Id":"tk2","Name":"ADM","BillUsage":"FALSE"}]""",
		};

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Uri = Request.RequestUri!;
			var Path = Uri.AbsolutePath.TrimEnd('/');
			string Body;
			lock (Posted)
			{
				if (Request.Method == HttpMethod.Post)
				{
					var Posting = JsonNode.Parse(Request.Content!.ReadAsStringAsync(Token).Result)!;
					if (Path.EndsWith("/FindExisting"))
						return Answer("{}");
					var Id = $"{Path.Split('/')[^1]}-{Posted.Count(x => x.Path == Path) + 1}";
					Posted.Add((Path, Id, Posting is JsonArray Items ? Items[0]!.DeepClone() : Posting.DeepClone()));
					Body = Posting is JsonArray ? $$"""{"Validations":[{"EntryId":"{{Id}}"}]}""" : $"\"{Id}\"";
				}
				else if (Uri.AbsolutePath == "/")
				{
					Body = GalnonixService.Preferences;
				}
				else if (Posted.FirstOrDefault(x => Path == $"{x.Path}/{x.Id}") is { Body: not null } Item)
				{
					Body = WithId(Item.Body, Item.Id).ToJsonString();
				}
				else
				{
					// A list holds the firm's records; the users' list also those posted as users, as
					// a new user is read back from it.
					var Users = Path == "/User/Data/ListInternalAsync/0/1/asc/0.json";
					var Items = JsonNode.Parse(Uri.Query == "" || Users ? Lists.GetValueOrDefault(Path, "[]") : "[]")!.AsArray();
					foreach (var Posting in Posted.Where(x => Users && x.Path == "/User/Data/SSO_InsertNewUser"))
						Items.Add(WithId(Posting.Body, Posting.Id));
					Body = Items.ToJsonString();
				}
			}
			return Answer(Body);
		}

		private static JsonNode WithId(JsonNode Body, string Id)
		{
			var Copy = Body.DeepClone();
			Copy["Id"] = Id;
			return Copy;
		}

		private static HttpResponseMessage Answer(string Body) => new(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
	}

	[Fact]
	public async Task Inject_EveryKind_InTheEnginesOrder()
	{
		using (var Seed = Store.Connect())
		{
			var Matter = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket);
			var Matter2 = PolymorphicIds.From("m2", MigrationDbContextTables.MatterPacket);
			Seed.AddRange(
				new Frame<UserPacket> { Original = new() { Id = "s1", FirstName = "Cal", LastName = "Fox", Email = "cal@firm.test", Status = PacketStatus.Active } }.Create(),
				new Frame<UserPacket> { Original = new() { Id = "s2", FirstName = "Dee", LastName = "Kay", Email = "dee@firm.test", Status = PacketStatus.Inactive } }.Create(),
				new Frame<PracticeAreaPacket> { Original = new() { Id = "p1", Subject = "Family" } }.Create(),
				new Frame<PracticeAreaPacket> { Original = new() { Id = "p2", Subject = "Probate" } }.Create(),
				new Frame<ContactPacket> { Original = new() { Id = "c1", Kind = ContactPacketKind.Person, FirstName = "Ann", LastName = "Lee" } }.Create(),
				new Frame<ContactPacket> { Original = new() { Id = "c2", Kind = ContactPacketKind.Business, FullName = "Bolt Inc" } }.Create(),
				// A contact with no name at all is named "[Unknown]".
				new Frame<ContactPacket> { Original = new() { Id = "c3", Kind = ContactPacketKind.Person } }.Create(),
				new Frame<TimeActivityTemplatePacket> { Original = new() { Id = "t1", Subject = "Drafting", Duration = TimeSpan.FromHours(1) } }.Create(),
				new Frame<TimeActivityTemplatePacket> { Original = new() { Id = "t2", Subject = "Court" } }.Create(),
				new Frame<ExpenseActivityTemplatePacket> { Original = new() { Id = "e1", Subject = "Copies", Unit = { Rate = 0.1m } } }.Create(),
				new Frame<ExpenseActivityTemplatePacket> { Original = new() { Id = "e2", Subject = "Courier", Unit = { Rate = 12m } } }.Create(),
				new Frame<RateClassPacket> { Original = new() { Id = "r1", Subject = "Senior" } }.Create(),
				new Frame<RateClassPacket> { Original = new() { Id = "r2", Subject = "Junior" } }.Create(),
				new Frame<RateClassParticipatingEntityPacket> { Original = new() { Id = "r1s1", RateClass = { Id = "r1" }, Participant = { Type = MigrationDbContextTables.UserPacket, Id = "s1" }, HourlyRate = 300m } }.Create(),
				new Frame<RateClassParticipatingEntityPacket> { Original = new() { Id = "r2s2", RateClass = { Id = "r2" }, Participant = { Type = MigrationDbContextTables.UserPacket, Id = "s2" }, HourlyRate = 150m } }.Create(),
				new Frame<MatterPacket> { Original = new() { Id = "m1", Description = "Lease", ClientContact = { Id = "c1" }, PracticeArea = { Id = "p1" }, Date_Opened = new DateTime(2024, 3, 15) } }.Create(),
				new Frame<MatterPacket> { Original = new() { Id = "m2", Description = "Will", ClientContact = { Id = "c2" } } }.Create(),
				new Frame<TimeActivityPacket> { Original = new() { Id = "a1", Parent = Matter, User = { Id = "s1" }, TimeActivityTemplate = { Id = "t1" }, Date = new DateTime(2024, 4, 1), Duration = TimeSpan.FromHours(1.5), HourlyRate = 200m, Total = { Override = 300m }, Description = "Draft lease" } }.Create(),
				new Frame<TimeActivityPacket> { Original = new() { Id = "a2", Parent = Matter2, User = { Id = "s2" }, Date = new DateTime(2024, 4, 2), Duration = TimeSpan.FromHours(0.5), HourlyRate = 100m, Total = { Override = 0m }, Description = "Call" } }.Create(),
				new Frame<ExpenseActivityPacket> { Original = new() { Id = "x1", Parent = Matter, User = { Id = "s1" }, ExpenseActivityTemplate = { Id = "e1" }, Date = new DateTime(2024, 4, 3), Unit = { Rate = 0.1m, Count = 50 }, Total = { Override = 5m }, Description = "Copies" } }.Create(),
				new Frame<ExpenseActivityPacket> { Original = new() { Id = "x2", Parent = Matter2, User = { Id = "s2" }, Date = new DateTime(2024, 4, 4), Unit = { Rate = 12m, Count = 1 }, Total = { Override = 12m }, Description = "Courier" } }.Create(),
				new Frame<FeeActivityPacket> { Original = new() { Id = "f1", Parent = Matter, User = { Id = "s1" }, Date = new DateTime(2024, 4, 5), Total = { Override = 500m }, Description = "Fixed fee" } }.Create(),
				new Frame<FeeActivityPacket> { Original = new() { Id = "f2", Parent = Matter2, User = { Id = "s2" }, Date = new DateTime(2024, 4, 6), Total = { Override = 250m }, Description = "Probate fee" } }.Create());
			await Seed.SaveChangesAsync();
		}
		var Service = new Service();
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [GalnonixService.Connect(Service)] },
			Data_Insert = new() { Enabled = true },
		}), Store, new RunLog(), x => x is System.Text.Json.JsonException && x.Message.Contains(nameof(PostingReferenceJson)));

		// Each phase posts after the one before it: users, practice areas, contacts and templates, then
		// rate classes, then matters, then the entries.
		string[] Phases = ["SSO_InsertNewUser programs contacts taskcodes activitycodes", "rateclasses", "casefiles", "timeentries"];
		var Order = Service.Posted.Select(x => Array.FindIndex(Phases, y => y.Split(' ').Contains(x.Path.Split('/')[^1]))).ToList();
		Assert.Equal(Order.Order(), Order);
		// Within a phase the agents post side by side, so the posts of a path are compared in sorted order.
		List<string> Posts(string Path, Func<JsonNode, string> Of) => [.. Service.Posted.Where(x => x.Path.EndsWith(Path)).Select(x => Of(x.Body)).Order(StringComparer.Ordinal)];

		// Users join the power users' group; one who is not active is disabled.
		Assert.Equal(["Cal Fox cal@firm.test false g1", "Dee Kay dee@firm.test true g1"], Posts("SSO_InsertNewUser", x => $"{x["FullName"]} {x["EMail"]} {x["Disabled"]} {x["Groups"]![0]}"));
		Assert.Equal(["p1 Family", "p2 Probate"], Posts("programs", x => $"{x["Name"]} {x["Description"]}"));
		Assert.Equal(["c1 Individual Ann Lee ", "c2 Company   Bolt Inc", "c3 Individual   [Unknown]"],
			Posts("contacts", x => $"{x["ContactNumber"]} {x["Addresses"]![0]!["CompanyOrIndividual"]} {x["Addresses"]![0]!["First"]} {x["Addresses"]![0]!["Last"]} {x["Addresses"]![0]!["Company"]}"));
		Assert.Equal(["t1 Drafting 1 TRUE", "t2 Court 0 TRUE"], Posts("taskcodes", x => $"{x["Name"]} {x["Description"]} {x["DefaultHours"]} {x["BillUsage"]}"));
		Assert.Equal(["e1 Copies 0.1", "e2 Courier 12.0"], Posts("activitycodes", x => $"{x["Name"]} {x["Description"]} {x["FixedUnitRateAmount"]}"));
		// A rate class names its users by the ids the service gave them.
		Assert.Equal(["Junior SSO_InsertNewUser-2 150.0", "Senior SSO_InsertNewUser-1 300.0"], Posts("rateclasses", x => $"{x["Name"]} {x["Rates"]![0]!["UserId"]} {x["Rates"]![0]!["Rate"]}"));
		// A matter names its contact and practice area by their new ids (one without a practice area
		// takes the default one), the standard rate class and the support user responsible.
		Assert.Equal(["m1 contacts-1 programs-1 rc1 u9 20240315", "m2 contacts-2 pa1 rc1 u9 0"],
			Posts("casefiles", x => $"{x["CasefileNumber"]} {x["ContactId"]} {x["AreaOfLawId"]} {x["RateGroupId"]} {x["Staff"]![0]!["UserId"]} {x["OpenDate"]}"));
		// Time entries take their template's task code, or the firm's non-billable one when unbilled
		// and without a template; fee entries the billable one.
		Assert.Equal(["TASK Call SSO_InsertNewUser-2 casefiles-2 tk2 0 0.0", "TASK Draft lease SSO_InsertNewUser-1 casefiles-1 taskcodes-1 5400 300.0"],
			Posts("timeentries", x => $"{x["EntryType"]} {x["Explanation"]} {x["FeeEarnerId"]} {x["CasefileId"]} {x["TaskId"]} {x["Seconds"]} {x["Amount"]}").Where(x => x.StartsWith("TASK")));
		Assert.Equal(["Normal Fixed fee SSO_InsertNewUser-1 casefiles-1 tk1 500.0", "Normal Probate fee SSO_InsertNewUser-2 casefiles-2 tk1 250.0"],
			Posts("timeentries", x => $"{x["EntryType"]} {x["Explanation"]} {x["FeeEarnerId"]} {x["CasefileId"]} {x["TaskId"]} {x["Amount"]}").Where(x => x.StartsWith("Normal")));

		// The store keeps the ids the service gave. An entry is read back by a path, and the posting
		// references by a list, whose text is not in this repository: the entries keep no id, and no
		// expense entry is posted.
		using var Context = Store.Connect();
		async Task<List<string>> Results<T>() where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(x => $"{x.Id}>{x.Result.Id}").Order(StringComparer.Ordinal)];
		Assert.Equal(["s1>SSO_InsertNewUser-1", "s2>SSO_InsertNewUser-2"], await Results<UserPacket>());
		Assert.Equal(["p1>programs-1", "p2>programs-2"], await Results<PracticeAreaPacket>());
		Assert.Equal(["c1>contacts-1", "c2>contacts-2", "c3>contacts-3"], await Results<ContactPacket>());
		Assert.Equal(["t1>taskcodes-1", "t2>taskcodes-2"], await Results<TimeActivityTemplatePacket>());
		Assert.Equal(["e1>activitycodes-1", "e2>activitycodes-2"], await Results<ExpenseActivityTemplatePacket>());
		Assert.Equal(["r1>rateclasses-1", "r2>rateclasses-2"], await Results<RateClassPacket>());
		Assert.Equal(["m1>casefiles-1", "m2>casefiles-2"], await Results<MatterPacket>());
		Assert.Equal(["a1>", "a2>", "f1>", "f2>", "x1>", "x2>"], [.. (await Results<TimeActivityPacket>()).Concat(await Results<FeeActivityPacket>()).Concat(await Results<ExpenseActivityPacket>())]);
	}
}
