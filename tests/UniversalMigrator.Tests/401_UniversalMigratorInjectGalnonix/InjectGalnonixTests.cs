using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Galnonix.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using UniversalMigrator.Tests.Extract.Galnonix;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Inject.Galnonix;

namespace UniversalMigrator.Tests.Inject.Galnonix;

/// <summary>
/// The Galnonix loader against an in-memory service: a store's contact and its matter become a
/// contact and a case file, which take the firm's default settings groups, practice area, rate
/// class and support user, and the case file names the contact by the id the service gave it.
/// </summary>
public sealed class InjectGalnonixTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Answers the listings and reads by path and query (any other read finds nothing), and keeps
	/// each posted record, answering with the id it gets.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		public List<(string Path, JsonNode Body)> Posted { get; } = [];

		private static readonly Dictionary<string, string> Answers = new()
		{
			["/"] = GalnonixService.Preferences,
			["/User/Data/ListInternalAsync/0/1/asc/0.json?record_deleted=False"] = """
				[{"Id":"u1","FullName":"Ann Lee","DisplayName":"alee","EMail":"ann@firm.test"},
				 {"Id":"u9","FullName":"Firm Support","DisplayName":"Support","EMail":"support@firm.test"}]
				""",
			["/dynamic/API/V1/billinggroups"] = """[{"Id":"bg0","Name":"Monthly"},{"Id":"bg1","Name":"Default"}]""",
			["/dynamic/API/V1/casefilegroups"] = """[{"Id":"cg1","Name":"Default"}]""",
			["/dynamic/API/V1/taxgroups"] = """[{"Id":"tg1","Name":"Exempt"}]""",
			["/dynamic/API/V1/interestgroups"] = """[{"Id":"ig1","Name":"Default","Description":"","CalcInterestFromGraceDate":false,"CompoundFrequency":0,"CompoundFrequencyEnum":"","GraceDaysAllowed":0,"RateDates":[],"Status":0}]""",
			["/dynamic/API/V1/programs"] = """[{"Id":"pa1","Name":"Default","Description":"General","Billable":true,"ExtraFlags":0,"Modified":"2024-01-01T00:00:00Z","Status":0,"TransactionLevyType":""}]""",
			["/dynamic/API/V1/rateclasses"] = """[{"Id":"rc1","Name":"Standard","Description":"","ParentRateGroupId":"","Rates":[],"SubRateGroup":[]}]""",
			["/dynamic/API/V1/contacts/k-1"] = """{"Id":"k-1","ActivityStatus":"Active","ContactNumber":"c1"}""",
			["/dynamic/API/V1/casefiles/f-1"] = """{"Id":"f-1","CasefileNumber":"m1","ContactId":"k-1"}""",
		};

		private static readonly Dictionary<string, string> NewIds = new()
		{
			["/dynamic/API/V1/contacts"] = "k-1",
			["/dynamic/API/V1/casefiles"] = "f-1",
		};

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Uri = Request.RequestUri!;
			var Body = "[]";
			if (Request.Method == HttpMethod.Post)
			{
				var Posting = JsonNode.Parse(await Request.Content!.ReadAsStringAsync(Token))!;
				lock (Posted)
					Posted.Add((Uri.AbsolutePath, Posting));
				Body = $"\"{NewIds[Uri.AbsolutePath]}\"";
			}
			else if (Answers.TryGetValue(Uri.PathAndQuery, out var Answer))
			{
				Body = Answer;
			}
			return new(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	[Fact]
	public async Task Inject_AContactAndItsMatter()
	{
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			Context.AddRange(
				new Frame<ContactPacket> { Original = new() { Id = "c1", Kind = ContactPacketKind.Person, FirstName = "Ann", LastName = "Lee" } }.Create(),
				new Frame<MatterPacket> { Original = new() { Id = "m1", Description = "Lease dispute", ClientContact = { Id = "c1" }, Date_Opened = new DateTime(2024, 3, 15) } }.Create());
			await Context.SaveChangesAsync();
		}
		var Service = new Service();
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Authorization_ApiClients = new() { Enabled = true, Value = [GalnonixService.Connect(Service)] },
			Data_Insert = new() { Enabled = true },
			Include_Contact = new() { Include = true },
			Include_Matter = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(
				IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>(),
				IMigrationEngineActions.InvokeAgent<BotClickerAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>()));

		Assert.Equal(["/dynamic/API/V1/contacts", "/dynamic/API/V1/casefiles"], Service.Posted.Select(x => x.Path));
		// A short source id is the contact's number; the contact takes the default settings groups.
		var Contact = Service.Posted[0].Body;
		Assert.Equal(("c1", "bg1", "cg1", "tg1", "ig1"), ((string?)Contact["ContactNumber"], (string?)Contact["DefaultBillingSettings"], (string?)Contact["DefaultCasefileSettings"], (string?)Contact["DefaultTaxSettings"], (string?)Contact["DefaultInterestSettings"]));
		var Address = Contact["Addresses"]!.AsArray().Single()!;
		Assert.Equal(("Ann", "Lee", "Individual"), ((string?)Address["First"], (string?)Address["Last"], (string?)Address["CompanyOrIndividual"]));

		// The case file names the contact by its new id, with the default practice area and rate class and the support user responsible.
		var CaseFile = Service.Posted[1].Body;
		Assert.Equal(("m1", "k-1", "pa1", "rc1", 20240315L), ((string?)CaseFile["CasefileNumber"], (string?)CaseFile["ContactId"], (string?)CaseFile["AreaOfLawId"], (string?)CaseFile["RateGroupId"], (long)CaseFile["OpenDate"]!));
		var Staff = CaseFile["Staff"]!.AsArray().Single()!;
		Assert.Equal(("u9", true), ((string?)Staff["UserId"], (bool)Staff["Responsible"]!));

		using var Context2 = Store.Connect();
		Assert.Equal("k-1", (await Context2.DbSet<ContactPacket>().SingleAsync()).Result.Id);
		Assert.Equal("f-1", (await Context2.DbSet<MatterPacket>().SingleAsync()).Result.Id);
	}
}
