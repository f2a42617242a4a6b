using System.Net;
using System.Net.Sockets;
using System.Text;
using CYNOVIA.FenviRex;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Inject.FenviRex;

namespace UniversalMigrator.Tests.Inject.FenviRex;

/// <summary>
/// The FenviRex injector against a local service on localhost (the client builds its own HTTP
/// client, so no handler can be handed in): a store's contact and its matter are created, and the
/// contact is linked to the new matter as its client.
/// </summary>
public sealed class InjectFenviRexTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly Service Server = new();

	public void Dispose()
	{
		Server.Dispose();
		Store.Dispose();
	}

	/// <summary>
	/// Answers each request by its method and path with the given reply ("{}" if none) and keeps
	/// the bodies posted.
	/// </summary>
	private sealed class Service : IDisposable
	{
		private readonly HttpListener Listener = new();

		public Service()
		{
			var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
			Endpoint = $"http://localhost:{((IPEndPoint)Port.LocalEndpoint).Port}/api/";
			Port.Stop();
			Listener.Prefixes.Add(Endpoint);
			Listener.Start();
			_ = Task.Run(AnswerAsync);
		}

		public string Endpoint { get; }

		public Dictionary<string, string> Replies { get; } = [];

		public List<(string Path, string Body)> Posted { get; } = [];

		private async Task AnswerAsync()
		{
			while (Listener.IsListening)
			{
				var Context = await Listener.GetContextAsync();
				var Key = $"{Context.Request.HttpMethod} {Context.Request.Url!.AbsolutePath["/api/".Length..]}";
				if (Context.Request.HttpMethod == "POST")
				{
					using var Reader = new StreamReader(Context.Request.InputStream);
					Posted.Add((Key[5..], await Reader.ReadToEndAsync()));
				}
				await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Replies.GetValueOrDefault(Key) ?? "{}"));
				Context.Response.Close();
			}
		}

		public void Dispose() => Listener.Close();
	}

	[Fact]
	public async Task Inject_AContactAndItsMatter_LinksTheContactToTheNewMatterAsClient()
	{
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			Context.AddRange(
				new Frame<ContactPacket> { Original = new() { Id = "c1", Kind = ContactPacketKind.Person, FirstName = "Ann", LastName = "Lee" } }.Create(),
				new Frame<MatterPacket> { Original = new() { Id = "m1", Subject = "Lease dispute", Status = PacketStatus.Active, ClientContact = { Id = "c1" } } }.Create());
			await Context.SaveChangesAsync();
		}
		var Contact = "{" + string.Join(",", typeof(ContactJson).GetProperties().Where(x => x.GetCustomAttributes(typeof(System.Runtime.CompilerServices.RequiredMemberAttribute), false).Length > 0).Select(x => $"\"{char.ToLowerInvariant(x.Name[0])}{x.Name[1..]}\":\"\"")) + ",\"id\":\"100\"}";
		Server.Replies["GET rest/users"] = """{"users":[{"id":"5","emailAddress":"ann@firm.example","isCurrent":"T","isActive":"T","hasAuthority":"T"}]}""";
		Server.Replies["POST rest/participants"] = $$"""{"participants":{{Contact}}}""";
		Server.Replies["GET rest/participanttypes"] = """{"participanttypes":[{"id":"7","name":"Client","displayName":"Client","description":"","isBaseParticipantType":"T","companyFlag":"F","taxNumberAlias":null}]}""";
		Server.Replies["POST rest/actioncreate"] = """{"actions":{"id":"200","name":"Lease dispute"}}""";
		Server.Replies["POST rest/actionparticipants"] = """{"actionparticipants":{"id":"300"}}""";
		var Client = await ApiClient.FromTokenAsync(new Application(), new ApiClientToken { Api_Endpoint = Server.Endpoint, OrgKey = "firm", Access_Token = "token-1" }, false);
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Authorization_ApiClients = new() { Enabled = true, Value = [Client!] },
			Data_Insert = new() { Enabled = true },
			Include_Contact = new() { Include = true },
			Include_Matter = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Module.Agents.ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>()));

		Assert.DoesNotContain(Log.Entries, x => x.Error is not null);
		Assert.Equal(["rest/participants", "rest/actioncreate", "rest/actionparticipants"], Server.Posted.Select(x => x.Path));
		Assert.Contains("\"firstName\":\"Ann\"", Server.Posted[0].Body);
		// An active matter is created active, and the client link names the created contact and matter.
		Assert.Contains("\"status\":\"Active\"", Server.Posted[1].Body);
		Assert.Equal("""{"actionparticipants":[{"links":{"action":200,"participant":100,"participantType":7}}]}""", Server.Posted[2].Body);
		using var Context2 = Store.Connect();
		Assert.Equal("100", (await Context2.DbSet<ContactPacket>().SingleAsync()).Result.Id);
		Assert.Equal("200", (await Context2.DbSet<MatterPacket>().SingleAsync()).Result.Id);
	}
}
