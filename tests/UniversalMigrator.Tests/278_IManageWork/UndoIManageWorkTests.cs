using UniversalMigrator.Common.IManageWork.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.IManageWork;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Undo.IManageWork;

namespace UniversalMigrator.Tests.Undo.IManageWork;

/// <summary>
/// The iManage Work undo: the documents and folders that an earlier run put into the library (those
/// with a result id) are deleted there, signed in with a session token.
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
				Injected(new DocumentFolderPacket { Id = "f1", Status = PacketStatus.Deleted, Folder = { RelativePath = "/Cases/" } }, "LIB!55"));
			await Context.SaveChangesAsync();
		}
		Service
			.Answer("GET /_api_customers_me", """{"data":{"user":{"customer_id":1,"id":"ADMIN"}}}""")
			.Answer("GET /WORKcustomers/1/libraries", """{"data":[{"id":"LIB"}]}""");

		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Authorization_Shard = new() { Enabled = true, Value = Service.Shard },
			Authorization_SessionTokens = new() { Enabled = true, Value = [IManageWorkService.Token] },
			Data_Delete = new() { Enabled = true },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFolder = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<SessionTokenAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ScopeResolverAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.DocumentFileAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.DocumentFolderAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		// Only the scope's library sees deletions, and the document that never reached it is left alone.
		Assert.Equal(["DELETE /WORKcustomers/1/libraries/LIB/documents/LIB!101.1", "DELETE /WORKcustomers/1/libraries/LIB/folders/LIB!55"],
			Service.Requests.Where(x => x.Method == "DELETE").Select(x => $"{x.Method} {x.Path}").Order());
	}
}
