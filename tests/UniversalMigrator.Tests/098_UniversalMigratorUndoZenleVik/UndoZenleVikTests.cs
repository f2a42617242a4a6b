using System.Net.Http;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.ZenleVik;
using UniversalMigrator.Tests.Extract.AmazonS3;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Undo.ZenleVik;

namespace UniversalMigrator.Tests.Undo.ZenleVik;

/// <summary>
/// Undoing an injection against an in-memory service: a matter is closed and then deleted by the id
/// the injection stored, and each note is deleted once, by the agent of its parent.
/// </summary>
public sealed class UndoZenleVikTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private static Frame<TPacket> Injected<TPacket>(TPacket Packet, string ResultId) where TPacket : Packet, new()
	{
		var Frame = new Frame<TPacket> { Original = Packet }.Create();
		Frame.Result.Id = ResultId;
		return Frame;
	}

	[Fact]
	public async Task Undo_ClosesAndDeletesTheMatterAndDeletesEachNoteOnce()
	{
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			Context.AddRange(
				Injected(new MatterPacket { Id = "m1", Status = PacketStatus.Deleted, Description = "Lease dispute" }, "201"),
				Injected(new NotePacket { Id = "n1", Status = PacketStatus.Deleted, Subject = "Call", Parent = { Id = "m1", Type = MigrationDbContextTables.MatterPacket } }, "301"),
				Injected(new NotePacket { Id = "n2", Status = PacketStatus.Deleted, Subject = "Visit", Parent = { Id = "c1", Type = MigrationDbContextTables.ContactPacket } }, "302"));
			await Context.SaveChangesAsync();
		}
		var Service = new ZenleVikService();
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Authorization_ApiClients = new() { Enabled = true, Value = [Service.Connect()] },
			Data_Delete = new() { Enabled = true },
			Include_Matter = new() { Include = true },
			Include_MatterNote = new() { Include = true },
			Include_ContactNote = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterNoteAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactNoteAgent>()));

		var Writes = Service.Writes.Select(x => (x.Method, Id: x.Path.Split('/')[^1])).ToList();
		Assert.Equal([(HttpMethod.Delete, "201"), (HttpMethod.Delete, "301"), (HttpMethod.Delete, "302")], Writes.Where(x => x.Method == HttpMethod.Delete).OrderBy(x => x.Id));
		// The matter is closed, by its stored id, before it is deleted.
		Assert.True(Writes.IndexOf((HttpMethod.Put, "201")) is >= 0 and var Put && Put < Writes.IndexOf((HttpMethod.Delete, "201")));
	}
}
