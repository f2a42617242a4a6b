using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using CYNOVIA.FenviRex;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.FenviRex;

namespace UniversalMigrator.Tests.Extract.FenviRex;

/// <summary>
/// The FenviRex extractor with every include on, against a local service on 127.0.0.1 that
/// answers like FenviRex: the given client signs in, then contacts, matters with their client, time
/// entries, matter documents with their content and text messages come into the store; the other
/// listings are answered empty.
/// </summary>
public sealed class ExtractFenviRexTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-fenvirex-").FullName;
	private readonly Service Server = new();

	public void Dispose()
	{
		Server.Dispose();
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Answers each listing by its path, whatever the search conditions, with one page and no next
	/// link; serves the content of each document file.
	/// </summary>
	private sealed class Service : IDisposable
	{
		private readonly HttpListener Listener = new();

		public Service()
		{
			var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
			Endpoint = $"http://127.0.0.1:{((IPEndPoint)Port.LocalEndpoint).Port}/api/";
			Port.Stop();
			Listener.Prefixes.Add(Endpoint);
			Listener.Start();
			_ = Task.Run(AnswerAsync);
		}

		public string Endpoint { get; }

		public Dictionary<string, string> Listings { get; } = [];

		private async Task AnswerAsync()
		{
			while (Listener.IsListening)
			{
				var Context = await Listener.GetContextAsync();
				var Path = Context.Request.Url!.AbsolutePath["/api/".Length..];
				var Body = Path.StartsWith("rest/files/") ? $"hello {Path[11..]}" : Listings.GetValueOrDefault(Path) ?? "{}";
				await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
				Context.Response.Close();
			}
		}

		public void Dispose() => Listener.Close();
	}

	/// <summary>
	/// A contact record: the service sends every field, so the ones not given are sent blank.
	/// </summary>
	private static string Contact(params (string Name, string Value)[] Values) =>
		"{" + string.Join(",", typeof(ContactJson).GetProperties()
			.Where(x => x.GetCustomAttribute<RequiredMemberAttribute>() is not null)
			.Select(x => (Name: x.Name.ToLowerInvariant(), Value: ""))
			.Where(x => Values.All(y => y.Name != x.Name))
			.Concat(Values)
			.Select(x => $"\"{x.Name}\":\"{x.Value}\"")) + "}";

	private async Task<Module.MigrationEngineOptions> OptionsAsync()
	{
		var Client = await ApiClient.FromTokenAsync(new Application(), new ApiClientToken { Api_Endpoint = Server.Endpoint, OrgKey = "firm", Access_Token = "token-1" }, false);
		return EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client!] },
			Include_DocumentContent = new() { Enabled = true, Value = Cache },
			Detect_MatterClient_When_OnlyOneContactIsLinked = new() { Enabled = true },
		});
	}

	[Fact]
	public async Task Extract_ContactsMattersTimeEntriesAndDocuments()
	{
		Server.Listings["rest/users"] = """{"users":[{"id":"5","emailAddress":"ann@firm.example","isCurrent":"T","isActive":"T","hasAuthority":"T","links":{"participant":"50"}}]}""";
		Server.Listings["rest/participants"] = $$"""{"participants":[{{Contact(("id", "10"), ("isCompany", "F"), ("firstName", "Ann"), ("lastName", "Lee"), ("gender", "Female"))}},{{Contact(("id", "11"), ("isCompany", "F"), ("firstName", "Bob"), ("lastName", "Ray"))}}]}""";
		Server.Listings["rest/actions"] = """{"actions":[{"id":"20","name":"Lee v. Ray","reference":"M-20","status":"active","isDeleted":"F"},{"id":"21","name":"Old","reference":"M-21","status":"closed","isDeleted":"F"}]}""";
		Server.Listings["rest/actionparticipants"] = """{"actionparticipants":[{"id":"R1","links":{"action":"20","participant":"10","participantType":"3"}}]}""";
		Server.Listings["rest/timeentries"] = """{"timeentries":[{"id":"30","description":"Call","billableHours":1,"billableAmount":200,"billingBehavior":"No charge","isBillable":"T","links":{"action":"20"}},{"id":"31","description":"Draft","billableHours":2,"billableAmount":400,"billingBehavior":"bill","isBillable":"T","links":{"action":"20"}}]}""";
		Server.Listings["rest/sms"] = """{"sms":[{"id":"60","text":"On my way","links":{"participant":"10","action":"20"}},{"id":"61","text":"Call back","links":{"participant":"10"}}]}""";
		Server.Listings["rest/actionfolders"] = """{"actionfolders":[{"id":"41","name":"Pleadings","links":{"action":"20"}}]}""";
		Server.Listings["rest/actiondocuments"] = """{"actiondocuments":[{"id":"40","name":"Lease","fileName":"Lease.pdf","extension":"pdf","fileSize":9,"file":"abc","isDeleted":"F","links":{"action":"20","folder":"41"}},{"id":"42","name":"Will","fileName":"Will.doc","extension":"doc","fileSize":9,"file":"abd","isDeleted":"F","links":{"action":"21"}}]}""";

		await EngineRun.RunAsync(await OptionsAsync(), Store, new RunLog());

		using var Context = Store.Connect();
		Assert.Equal([("10", ContactPacketKind.Person, "Ann Lee"), ("11", ContactPacketKind.Person, "Bob Ray")], (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.FullName)));
		// A contact's value points at the built-in definition of its field.
		var Gender = Assert.Single(await Context.DbSet<CustomFieldValuePacket>().Where(x => x.Final.Value == "Female").ToListAsync());
		var Definition = Assert.Single(await Context.DbSet<CustomFieldDefinitionPacket>().Where(x => x.Id == Gender.Final.CustomFieldDefinition.Id).ToListAsync());
		Assert.Equal(CustomFieldDefinitionPacketNames.Gender, Definition.Final.Subject);
		// A closed matter is archived; the only contact linked to a matter is its client.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Status, x.Final.ClientContact.Id ?? ""));
		Assert.Equal([("20", PacketStatus.Active, "10"), ("21", PacketStatus.Archived, "")], Matters);
		// A no-charge entry keeps its hours but bills nothing.
		var Entries = (await Context.DbSet<TimeActivityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Duration, x.Final.Total.Override));
		Assert.Equal([("30", TimeSpan.FromHours(1), 0m), ("31", TimeSpan.FromHours(2), 400m)], Entries);
		// Each document sits in its folder, if any, under its matter; its latest version holds the content.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Folder.RelativePath, x.Final.Parent.Id));
		Assert.Equal([("40", "Lease", "pdf", FolderNames.JoinFolderName("Pleadings"), "20"), ("42", "Will", "doc", "/", "21")], Files);
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Final.DocumentFile.Id).Select(x => (x.Final.DocumentFile.Id, System.IO.File.ReadAllText(x.Final.Content.FromPath)));
		Assert.Equal([("40", "hello abc"), ("42", "hello abd")], Versions);
		// A text message is a communication with its contact and matter; one without a matter link
		// (the harmless mistake) gets its contact alone.
		string Sms(string Id) => Frame.AggregateId(nameof(TextMessageJson), Id);
		Assert.Equal([(Sms("60"), "On my way"), (Sms("61"), "Call back")], (await Context.DbSet<CommunicationPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Body.Text)));
		Assert.Equal([(Sms("60"), MigrationDbContextTables.ContactPacket, "10"), (Sms("60"), MigrationDbContextTables.MatterPacket, "20"), (Sms("61"), MigrationDbContextTables.ContactPacket, "10")],
			(await Context.DbSet<CommunicationRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.RelatedTo.Type, x.Final.RelatedTo.Id)).OrderBy(x => x.Item1).ThenBy(x => x.Item2));
	}
}
