using System.Net.Http;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using UniversalMigrator.Tests.Extract.Clio;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Undo.Clio;

namespace UniversalMigrator.Tests.Undo.Clio;

/// <summary>
/// Undoing a Clio injection against an in-memory service that answers like the Clio API: the
/// contacts and matters the store marks deleted are deleted by the ids the injection stored, and
/// a record that was never injected is left alone.
/// </summary>
public sealed class UndoClioTests : IDisposable
{
	private readonly TestStore Store = new();

	private readonly ClioService Service = new();

	public void Dispose()
	{
		Store.Dispose();
		Service.Dispose();
	}

	private static Frame<TPacket> Injected<TPacket>(TPacket Packet, string ResultId) where TPacket : Packet, new()
	{
		var Frame = new Frame<TPacket> { Original = Packet }.Create();
		Frame.Result.Id = ResultId;
		return Frame;
	}

	[Fact]
	public async Task Undo_DeletesTheInjectedContactsAndMatters()
	{
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			Context.AddRange(
				Injected(new ContactPacket { Id = "c1", Status = PacketStatus.Deleted, Kind = ContactPacketKind.Person, FirstName = "Ann" }, "101"),
				Injected(new ContactPacket { Id = "c2", Status = PacketStatus.Deleted, Kind = ContactPacketKind.Person, FirstName = "Bob" }, ""),
				Injected(new MatterPacket { Id = "m1", Status = PacketStatus.Deleted, Description = "Lease dispute", ClientContact = { Id = "c1" } }, "201"));
			await Context.SaveChangesAsync();
		}
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Authorization_ApiClients = new() { Enabled = true, Value = [Service.Connect()] },
			Data_Delete = new() { Enabled = true },
			Include_Contact = new() { Include = true },
			Include_Matter = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>()));

		Assert.Equal([(HttpMethod.Delete, "/api/v4/contacts/101"), (HttpMethod.Delete, "/api/v4/matters/201")], Service.Writes.Select(x => (x.Method, x.Path)).Order());
	}
}
