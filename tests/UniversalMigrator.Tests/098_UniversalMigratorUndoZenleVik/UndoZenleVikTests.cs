using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.ZenleVik;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Undo.ZenleVik;

namespace UniversalMigrator.Tests.Undo.ZenleVik;

/// <summary>
/// Undoing an injection through the engine's own phases, every include on, against the in-memory
/// service: each record that the injection stored an id for is deleted by that id.
/// </summary>
public sealed class UndoZenleVikTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private static Frame<TPacket> Injected<TPacket>(TPacket Packet, object ResultId) where TPacket : Packet, new()
	{
		Packet.Status = PacketStatus.Deleted;
		var Frame = new Frame<TPacket> { Original = Packet }.Create();
		Frame.Result.Id = $"{ResultId}";
		return Frame;
	}

	/// <summary>
	/// The service, but a record it no longer knows (Gone) is answered 404 with an error; every
	/// request is kept in its order.
	/// </summary>
	private sealed class Site(ZenleVikService Service, long Gone) : DelegatingHandler(Service)
	{
		public ZenleVikService Service { get; } = Service;

		public List<(HttpMethod Method, string Path)> Requests { get; } = [];

		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			lock (Requests)
				Requests.Add((Request.Method, Request.RequestUri!.AbsolutePath));
			return Request.RequestUri.Segments[^1] == $"{Gone}"
				? Task.FromResult(new HttpResponseMessage(HttpStatusCode.NotFound) { Content = new StringContent("""{"errors":[{"description":"Not found"}]}""", Encoding.UTF8, "application/json") })
				: base.SendAsync(Request, Token);
		}

		public ApiClient Connect() => new Client(this);

		private sealed class Client(HttpMessageHandler Handler) : ApiClient(
			TestApplication, TestShard, new AuthorizationResponseJson { Access_Token = "token-1" },
			HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Handler)), HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Handler)),
			false, new UserJson { Id = 1, Email = "ann@firm.test" }, new FirmJson { Name = "Lee Law", Url = "https://firm.zenlevik.test/" });

		private static readonly Shard TestShard = new() { Name = "test", ApiHost = UniversalMigrator.Connectivity.ShardHosts.CreateHttps("api.zenlevik.test"), AuthHost = UniversalMigrator.Connectivity.ShardHosts.CreateHttps("auth.zenlevik.test") };

		private static readonly Application TestApplication = new() { Shard = TestShard, Name = "Test", Key = "key", Secret = "secret", RedirectUri = "https://localhost/" };
	}

	/// <summary>
	/// Two injected records of each kind the undo deletes and a time-entry field, the matter m2 gone
	/// from the site, and a task whose stored result is no id of the site.
	/// </summary>
	[Fact]
	public async Task Undo_DeletesEachRecordByItsId_ClosingMattersFirst()
	{
		var Ann = PolymorphicIds.From("c1", MigrationDbContextTables.ContactPacket);
		var Lease = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket);
		var ContactField = new CustomFieldDefinitionResult().SetItem(CustomFieldDefinitionParentType.Client, 131L).SetItem(CustomFieldDefinitionParentType.Company, 132L);
		var MatterField = new CustomFieldDefinitionResult().SetItem(CustomFieldDefinitionParentType.Case, 133L);
		var TimeField = new CustomFieldDefinitionResult().SetItem(CustomFieldDefinitionParentType.Time, 134L);
		using (var Context = Store.Connect())
		{
			Context.AddRange(
				Injected(new PracticeAreaPacket { Id = "p1" }, 101), Injected(new PracticeAreaPacket { Id = "p2" }, 102),
				Injected(new MatterStagePacket { Id = "s1" }, 111), Injected(new MatterStagePacket { Id = "s2" }, 112),
				Injected(new ContactCategoryPacket { Id = "g1" }, 121), Injected(new ContactCategoryPacket { Id = "g2" }, 122),
				Injected(new CustomFieldDefinitionPacket { Id = "d1" }, ContactField), Injected(new CustomFieldDefinitionPacket { Id = "d2" }, MatterField), Injected(new CustomFieldDefinitionPacket { Id = "d3" }, TimeField),
				Injected(new ContactPacket { Id = "c1", Kind = ContactPacketKind.Person }, 141), Injected(new ContactPacket { Id = "c2", Kind = ContactPacketKind.Company }, 142),
				Injected(new NotePacket { Id = "n1", Parent = Ann }, 151), Injected(new NotePacket { Id = "n2", Parent = PolymorphicIds.From("c2", MigrationDbContextTables.ContactPacket) }, 152),
				Injected(new NotePacket { Id = "n3", Parent = Lease }, 153), Injected(new NotePacket { Id = "n4", Parent = PolymorphicIds.From("m2", MigrationDbContextTables.MatterPacket) }, 154),
				Injected(new CalendarEntryPacket { Id = "a1" }, 161), Injected(new CalendarEntryPacket { Id = "a2" }, 162),
				Injected(new TaskEntryPacket { Id = "k1" }, 171), Injected(new TaskEntryPacket { Id = "k2" }, 172), Injected(new TaskEntryPacket { Id = "k3" }, "k3-draft"),
				Injected(new TimeActivityPacket { Id = "h1" }, 181), Injected(new TimeActivityPacket { Id = "h2" }, 182),
				Injected(new FeeActivityPacket { Id = "f1" }, 183), Injected(new FeeActivityPacket { Id = "f2" }, 184),
				Injected(new ArInvoicePacket { Id = "i1" }, 185), Injected(new ArInvoicePacket { Id = "i2" }, 186),
				Injected(new ExpenseActivityPacket { Id = "x1" }, 191), Injected(new ExpenseActivityPacket { Id = "x2" }, 192),
				Injected(new MatterPacket { Id = "m1" }, 201), Injected(new MatterPacket { Id = "m2" }, 999),
				Injected(new DocumentFilePacket { Id = "o1" }, 211), Injected(new DocumentFilePacket { Id = "o2" }, 212),
				Injected(new DocumentFolderPacket { Id = "l1" }, 221), Injected(new DocumentFolderPacket { Id = "l2" }, 222));
			await Context.SaveChangesAsync();
		}
		var Site = new Site(new ZenleVikService(), Gone: 999);

		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Site.Connect()] },
			Data_Delete = new() { Enabled = true },
		}), Store, new RunLog());

		// Each stored id is deleted once, at the path of its kind: persons and companies apart, the
		// notes of contacts and matters at one, fees, invoices and time at the time entries'.
		var Deletes = Site.Requests.Where(x => x.Method == HttpMethod.Delete).Select(x => (Path: x.Path[..x.Path.LastIndexOf('/')], Id: long.Parse(x.Path.Split('/')[^1]))).ToList();
		Assert.Equal(
		[
			[101, 102], [111, 112], [121, 122], [131, 132, 133, 134], [141], [142], [151, 152, 153, 154], [161, 162],
			[171, 172], [181, 182, 183, 184, 185, 186], [191, 192], [201, 999], [211, 212], [221, 222],
		], Deletes.GroupBy(x => x.Path, x => x.Id).Select(x => x.Order().ToList()).OrderBy(x => x[0]));
		Assert.Equal(Deletes.Count, Deletes.DistinctBy(x => x.Id).Count());
		// A matter is closed at its own path before it is deleted there, the gone one too.
		foreach (var Matter in Deletes.Where(x => x.Id is 201 or 999).Select(x => $"{x.Path}/{x.Id}"))
			Assert.True(Site.Requests.IndexOf((HttpMethod.Put, Matter)) is >= 0 and var Put && Put < Site.Requests.IndexOf((HttpMethod.Delete, Matter)));
		Assert.Equal("closed", (string?)Assert.Single(Site.Service.Writes, x => x.Method == HttpMethod.Put).Body!["status"]);

		// A deleted record moves to the success group; the 404 is kept as the record's error, and the
		// task with no id of the site is sent nothing and moves to the failure group without one.
		using var Check = Store.Connect();
		long Deleted = FrameActionDefaults.Number_OnSuccess(FrameActionDefaults.Group), Failed = FrameActionDefaults.Number_OnFailure(FrameActionDefaults.Group);
		async Task<List<string>> Outcomes<T>() where T : Packet, new()
			=> [.. (await Check.DbSet<T>().OrderBy(x => x.Id).ToListAsync()).Select(x => $"{x.Id}:{x.Action.Group}:{x.Error.Subject}")];
		Assert.Equal([$"p1:{Deleted}:", $"p2:{Deleted}:"], await Outcomes<PracticeAreaPacket>());
		Assert.Equal([$"c1:{Deleted}:", $"c2:{Deleted}:"], await Outcomes<ContactPacket>());
		Assert.Equal([$"d1:{Deleted}:", $"d2:{Deleted}:", $"d3:{Deleted}:"], await Outcomes<CustomFieldDefinitionPacket>());
		Assert.Equal(new[] { "n1", "n2", "n3", "n4" }.Select(x => $"{x}:{Deleted}:"), await Outcomes<NotePacket>());
		Assert.Equal([$"k1:{Deleted}:", $"k2:{Deleted}:", $"k3:{Failed}:"], await Outcomes<TaskEntryPacket>());
		Assert.Equal([$"m1:{Deleted}:", $"m2:{Failed}:One or more errors occurred. (Not found)"], await Outcomes<MatterPacket>());
		Assert.StartsWith(typeof(ApiException).FullName!, (await Check.DbSet<MatterPacket>().SingleAsync(x => x.Id == "m2")).Error.Description);
	}
}
