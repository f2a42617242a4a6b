using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Honeybook.Agents;
using UniversalMigrator.Connectivity.Honeybook;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Honeybook;

namespace UniversalMigrator.Tests.Extract.Honeybook;

/// <summary>
/// The Honeybook extractor against an in-memory service: the given client is read for its user,
/// then the company's practice areas and referral sources, the contacts with their notes and the
/// projects (matters) are extracted through the engine's phases into the store.
/// </summary>
public sealed class ExtractHoneybookTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Answers the listings by their path and query (first page only); the current user's path is
	/// hidden text that is not in this repository, so every other request gets the signed-in user.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		private static readonly Dictionary<string, string> Listings = new()
		{
			["/api/v2/companies/C1"] = """
				{"_id":"C1","Company_Name":"Lee Events",
				 "Owner":{"_id":"U1","Full_Name":"Ann Lee","Email":"ann@lee.test"},
				 "Team_Members":[{"_id":"U2","Full_Name":"Bob Ray","Email":"bob@lee.test"}],
				 "Project_Types":[{"_id":"P1","Label":"Wedding"}],
				 "Lead_Sources":[{"_id":"L1","Label":"Referral"}]}
				""",
			["/api/v2/contacts?is_project=false&per_page=20&page=1"] = """
				{"Items":[{"_id":"K1","First_Name":"Cy","Last_Name":"Dow","Email":"cy@dow.test","Phone_Number":"555-0100","Instagram":"cydow"}]}
				""",
			["/api/v2/notes?contact_id=K1"] = """
				[{"_id":"N1","Title":"Call","Text":"<p>Called back</p>","Created_At":"2024-03-01T10:00:00Z","Updated_At":"2024-03-01T10:00:00Z","Creator":{"_id":"U1"}}]
				""",
			["/api/v2/projects?per_page=20&page=1"] = """
				{"Data":[
				 {"_id":"M1","Active_State":true,"Creator_Id":"U1","Tags":[{"_id":"T1"}],
				  "Event":{"_id":"E1","Event_Name":"Dow wedding","Event_Date":"2024-06-01","Event_Type":"Wedding","Lead_Source":"Referral","Event_Location":"Hall","Event_Budget":"5000"}},
				 {"_id":"M2","Active_State":false,"Event":{"_id":"E2","Event_Name":"Old party","Event_Type":"Party"}}]}
				""",
		};

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Body = Listings.GetValueOrDefault(Request.RequestUri!.PathAndQuery)
				?? (Request.RequestUri.AbsolutePath.StartsWith("/api/v2/") ? """{"Items":[],"Data":[]}""" : """{"_id":"U1","Default_Company_Id":"C1","Email":"ann@lee.test"}""");
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	private Module.MigrationEngineOptions Options()
	{
		var Shard = new Shard { Name = "Test", ApiHostName = "honeybook.test", WebHostName = "app.honeybook.test" };
		var Token = new ApiClientToken { AuthorizationToken = "token-1", UserId = "U1", Fingerprint = ApiClientTokens.Fingerprint_Default, ApiVersion = "1" };
		return new()
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [ApiClient.FromAccessToken(new HttpClient(new Service()).SendUsingHttpClient(), Shard, Token)!] },
			Include_User = new() { Include = true },
			Include_PracticeArea = new() { Include = true },
			Include_MatterCustomFieldDefinition = new() { Include = true },
			Include_MatterCustomFieldPreset = new() { Include = true },
			Include_MatterCustomFieldValue = new() { Include = true },
			Include_Contact = new() { Include = true },
			Include_ContactNote = new() { Include = true },
			Include_ContactPhoneNumber = new() { Include = true },
			Include_ContactEmailAddress = new() { Include = true },
			Include_ContactWebAddress = new() { Include = true },
			Include_ContactSocialAddress = new() { Include = true },
			Include_Matter = new() { Include = true },
			Include_TagRelatedMatter = new() { Include = true },
		};
	}

	[Fact]
	public async Task Extract_CompanyContactsAndProjects()
	{
		await EngineRun.RunAsync(Options(), new Module.Localizer(), Store, new RunLog(), _ => { },
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Module.Agents.ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.StaticDataAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.CompanyAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactNoteAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>()));

		using var Context = Store.Connect();
		// The team members, then the owner.
		Assert.Equal([("U1", "Ann", "Lee"), ("U2", "Bob", "Ray")], (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName)));
		Assert.Equal([("P1", "Wedding")], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)));

		// Missing fields make no address: the contact has one phone, one e-mail, one social address.
		Assert.Equal([("K1", "Cy", "Dow")], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName)));
		Assert.Equal(["555-0100"], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => x.Final.PhoneNumber));
		Assert.Equal(["cy@dow.test"], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => x.Final.Value));
		Assert.Empty(await Context.DbSet<WebAddressPacket>().ToListAsync());
		Assert.Equal([("cydow", SocialAddressPacketPlatforms.Instagram)], (await Context.DbSet<SocialAddressPacket>().ToListAsync()).Select(x => (x.Final.Alias, x.Final.Platform)));
		var Note = Assert.Single(await Context.DbSet<NotePacket>().ToListAsync());
		Assert.Equal(("Call", "K1"), (Note.Final.Subject, Note.Final.Parent.Id));

		// A closed project is archived; its event type names its practice area, none matching gives none.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Status, x.Final.PracticeArea.Id ?? ""));
		Assert.Equal([("M1", "Dow wedding", PacketStatus.Active, "P1"), ("M2", "Old party", PacketStatus.Archived, "")], Matters);
		Assert.Equal([("T1", "M1")], (await Context.DbSet<TagRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Tag.Id, x.Final.RelatedTo.Id)));

		// The referral source's value is the preset made from the company's lead source, under the built-in definition.
		var Preset = Assert.Single(await Context.DbSet<CustomFieldPresetPacket>().ToListAsync());
		var Definition = Assert.Single(await Context.DbSet<CustomFieldDefinitionPacket>().Where(x => x.Id == Preset.Final.CustomFieldDefinition.Id).ToListAsync());
		Assert.Equal(CustomFieldDefinitionPacketNames.Referral_Source, Definition.Final.Subject);
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => x.Final.Parent.Id == "M1").ToList();
		Assert.Equal(Preset.Id, Assert.Single(Values, x => x.Final.CustomFieldDefinition.Id == Definition.Id).Final.Value);
		Assert.Contains(Values, x => x.Final.Value == "Hall");
	}
}
