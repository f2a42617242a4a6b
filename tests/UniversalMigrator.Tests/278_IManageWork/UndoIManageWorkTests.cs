using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.IManageWork;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Undo.IManageWork;

namespace UniversalMigrator.Tests.Undo.IManageWork;

/// <summary>
/// The iManage Work undo through the engine's own phases with every include on: the documents and
/// folders that an earlier run put into the library (those with a result id) and that are marked
/// deleted are deleted there,
/// signed in with a session token.
/// </summary>
public sealed class UndoIManageWorkTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly IManageWorkService Service = new();

	public void Dispose()
	{
		Service.Dispose();
		Store.Dispose();
	}

	private static Frame<TPacket> Injected<TPacket>(TPacket Packet, string ResultId) where TPacket : Packet, new()
	{
		var Frame = new Frame<TPacket> { Original = Packet }.Create();
		Frame.Result.Id = ResultId;
		return Frame;
	}

	[Fact]
	public async Task Undo_DeletesTheInjectedDocumentsAndFolders()
	{
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			Context.AddRange(
				Injected(new DocumentFilePacket { Id = "d1", Status = PacketStatus.Deleted, File = { Name = "lease", Extension = "pdf" } }, "LIB!101.1"),
				Injected(new DocumentFilePacket { Id = "d2", Status = PacketStatus.Deleted, File = { Name = "draft", Extension = "docx" } }, ""),
				Injected(new DocumentFilePacket { Id = "d3", Status = PacketStatus.Deleted, File = { Name = "memo", Extension = "txt" } }, "LIB!102.1"),
				// Put into the library but not marked deleted: left there.
				Injected(new DocumentFilePacket { Id = "d4", Status = PacketStatus.Active, File = { Name = "brief", Extension = "pdf" } }, "LIB!103.1"),
				Injected(new DocumentFolderPacket { Id = "f1", Status = PacketStatus.Deleted, Folder = { RelativePath = "/Cases/" } }, "LIB!55"),
				Injected(new DocumentFolderPacket { Id = "f2", Status = PacketStatus.Deleted, Folder = { RelativePath = "/Cases/Old/" } }, "LIB!56"));
			await Context.SaveChangesAsync();
		}
		Service
			.Answer("GET /_api_customers_me", """{"data":{"user":{"customer_id":1,"id":"ADMIN"}}}""")
			.Answer("GET /WORKcustomers/1/libraries", """{"data":[{"id":"LIB"}]}""");

		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_Shard = new() { Enabled = true, Value = Service.Shard },
			Authorization_SessionTokens = new() { Enabled = true, Value = [IManageWorkService.Token] },
			Data_Delete = new() { Enabled = true },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		// The user (read by each sign-in step) and the library are read first; then only the scope's
		// library sees deletions (the agents run side by side), and the document that never reached it
		// (the mistake) is left alone.
		var Sent = Service.Requests.Select(x => $"{x.Method} {x.Path}").ToList();
		var Deletes = Sent.SkipWhile(x => x.StartsWith("GET ")).ToList();
		Assert.Equal(["GET /_api_customers_me", "GET /WORKcustomers/1/libraries"], Sent.Take(Sent.Count - Deletes.Count).Distinct());
		Assert.Equal(["DELETE /WORKcustomers/1/libraries/LIB/documents/LIB!101.1", "DELETE /WORKcustomers/1/libraries/LIB/documents/LIB!102.1", "DELETE /WORKcustomers/1/libraries/LIB/folders/LIB!55", "DELETE /WORKcustomers/1/libraries/LIB/folders/LIB!56"], Deletes.Order());
		using var Check = Store.Connect();
		var Acted = (await Check.DbSet<DocumentFilePacket>().ToListAsync()).Select(x => (x.Id, x.Result.Id, x.Result.Started.At is not null))
			.Concat((await Check.DbSet<DocumentFolderPacket>().ToListAsync()).Select(x => (x.Id, x.Result.Id, x.Result.Started.At is not null)));
		Assert.Equal([("d1", "LIB!101.1", true), ("d2", "", false), ("d3", "LIB!102.1", true), ("d4", "LIB!103.1", false), ("f1", "LIB!55", true), ("f2", "LIB!56", true)], Acted.Order());
	}
}
