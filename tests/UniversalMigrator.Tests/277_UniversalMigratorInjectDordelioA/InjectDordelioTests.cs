using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.Dordelio.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.Tallerel;
using DordelioLocalizer = UniversalMigrator.Inject.Dordelio.Localizer;
using DordelioOptions = UniversalMigrator.Inject.Dordelio.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Inject.Dordelio;

/// <summary>
/// The Dordelio injector against a local site that answers like the service: the client's user is
/// read, then the store's practice areas are written, an existing one of the same title being taken
/// instead of a new one. The service paths are texts that are not in this repository, so the site
/// tells the requests apart by their method and last path part.
/// </summary>
public sealed class InjectDordelioTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;
	private readonly List<string> Posted = [];

	public InjectDordelioTests()
	{
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		Port.Stop();
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		_ = Task.Run(AnswerAsync);
	}

	public void Dispose()
	{
		Listener.Close();
		Store.Dispose();
	}

	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Request = Context.Request;
			string Body;
			if (Request.Url!.AbsolutePath.EndsWith("/CurrentUserUri"))
				Body = """{"data":{"userName":"ann@firm.example","attributes":[],"userCreateDate":"2024-01-02T00:00:00","userLastModifiedDate":"2024-01-02T00:00:00","enabled":true,"userStatus":"CONFIRMED"}}""";
			else if (Request.HttpMethod == "GET")
				Body = """{"data":[{"caseTypeId":"pa0","title":"Family"}]}""";
			else
			{
				lock (Posted)
					Posted.Add(new StreamReader(Request.InputStream).ReadToEnd());
				Body = """{"data":{"caseTypeId":"pa1","title":"Auto Accident"}}""";
			}
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	/// <summary>
	/// A client on the local site, made the way the access-token sign-in makes one once the service
	/// accepts the token.
	/// </summary>
	private ApiClient Connect()
	{
		var Shard = new Shard { Name = "local", ApiHostName = $"{HostName}/" };
		var Token = new ApiClientToken { AccessToken = "token-1", UserId = "u1", FirmId = "f1", DeviceId = "d1", RefreshToken = "r1", Expires_At = DateTimeOffset.MaxValue };
		var Sender = new HttpClient(new PlainHttp()).SendUsingHttpClient();
		return (ApiClient)typeof(ApiClient).GetMethod("FromSessionToken", BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [Shard, Token, Sender])!;
	}

	[Fact]
	public async Task Inject_PracticeAreas_TakesTheOneOfTheSameTitle_AndWritesTheOther()
	{
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			Context.AddRange(
				new Frame<PracticeAreaPacket> { Original = new() { Id = "a1", Subject = "Family" } }.Create(),
				new Frame<PracticeAreaPacket> { Original = new() { Id = "a2", Subject = "Auto Accident" } }.Create());
			await Context.SaveChangesAsync();
		}

		var Options = new DordelioOptions
		{
			Project_Database = Store.Connection,
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect()] },
			Data_Insert = new() { Enabled = true },
			Include_PracticeArea = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new DordelioLocalizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<PracticeAreaAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		Assert.Contains("Auto Accident", Assert.Single(Posted));
		using var Check = Store.Connect();
		var Results = (await Check.DbSet<PracticeAreaPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Result.Id));
		Assert.Equal([("a1", "pa0"), ("a2", "pa1")], Results);
	}
}
