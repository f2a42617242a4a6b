using System.Net.Http;
using System.Text.Json.Nodes;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.Clio;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Undo.Clio;

namespace UniversalMigrator.Tests.Undo.Clio;

/// <summary>
/// Undoing a Clio injection through the engine's phases against an in-memory service that answers
/// like the Clio API, over the store as the injection leaves it (each record moved on once, with
/// the id the site gave) and the records to take back marked deleted.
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

	private static readonly long Injection = FrameActionDefaults.Number_OnSuccess(FrameActionDefaults.Group);

	private static Frame<TPacket> Injected<TPacket>(TPacket Packet, string ResultId, PacketStatus Status = PacketStatus.Deleted) where TPacket : Packet, new()
	{
		Packet.Status = Status;
		var Frame = new Frame<TPacket> { Original = Packet }.Create();
		Frame.Result.Id = ResultId;
		Frame.Action.Group = Injection;
		return Frame;
	}

	private static PolymorphicId Contact(string Id) => PolymorphicIds.From(Id, MigrationDbContextTables.ContactPacket);

	/// <summary>
	/// A delete by its path; an update by the contact's id and the entry it destroys.
	/// </summary>
	private static string Sent((HttpMethod Method, string Path, string? Body) Write)
	{
		if (Write.Method == HttpMethod.Delete)
			return $"{Write.Method} {Write.Path}";
		var Body = JsonNode.Parse(Write.Body!)!;
		var (Kind, Entries) = Body["data"]!.AsObject().Single();
		return $"{Write.Method} {Write.Path} {Body["id"]} {Kind} {Entries![0]!["id"]} {Entries[0]!["_destroy"]}";
	}

	private static async Task<List<(string Id, long Group, string Error)>> Rows<TPacket>(MigrationDbContext Context) where TPacket : Packet, new()
		=> (await Context.DbSet<TPacket>().ToListAsync()).Select(x => (x.Id, x.Action.Group, x.Error.Subject)).OrderBy(x => x.Id).ToList();

	/// <summary>
	/// Each record is taken back at its path, e-mails and phones by an update of the contact that
	/// keeps them, and each is stored as a success (moved to the next success group, no error);
	/// the contact that the site no longer knows answers 404, which the undo counts as taken back;
	/// the contacts kept and the one never injected are left alone.
	/// </summary>
	[Fact]
	public async Task Undo_TakesBackEachInjectedRecord()
	{
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			Context.AddRange(
				Injected(new PracticeAreaPacket { Id = "p1", Subject = "Estates" }, "301"),
				Injected(new PracticeAreaPacket { Id = "p2", Subject = "Leases" }, "302"),
				Injected(new ContactPacket { Id = "c1", Kind = ContactPacketKind.Person, FirstName = "Ann" }, "101", PacketStatus.Active),
				Injected(new ContactPacket { Id = "c2", Kind = ContactPacketKind.Person, FirstName = "Bob" }, "102", PacketStatus.Active),
				Injected(new ContactPacket { Id = "c3", Kind = ContactPacketKind.Person, FirstName = "Cy" }, "103"),
				Injected(new ContactPacket { Id = "c4", Kind = ContactPacketKind.Person, FirstName = "Di" }, "104"),
				Injected(new ContactPacket { Id = "c5", Kind = ContactPacketKind.Person, FirstName = "Ed" }, ""),
				Injected(new EmailAddressPacket { Id = "e1", Value = "ann@lee.test", Parent = Contact("c1") }, "111"),
				Injected(new EmailAddressPacket { Id = "e2", Value = "bob@ray.test", Parent = Contact("c2") }, "112"),
				Injected(new PhoneAddressPacket { Id = "t1", PhoneNumber = "555-0101", Parent = Contact("c1") }, "121"),
				Injected(new PhoneAddressPacket { Id = "t2", PhoneNumber = "555-0102", Parent = Contact("c2") }, "122"),
				Injected(new MatterPacket { Id = "m1", Description = "Lease dispute", ClientContact = { Id = "c3" } }, "201"),
				Injected(new MatterPacket { Id = "m2", Description = "Estate", ClientContact = { Id = "c4" } }, "202"),
				Injected(new NotePacket { Id = "n1", Subject = "Call", Parent = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket) }, "401"),
				Injected(new NotePacket { Id = "n2", Subject = "Visit", Parent = Contact("c3") }, "402"));
			await Context.SaveChangesAsync();
		}
		Service.Gone.Add("/api/v4/contacts/104");

		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Service.Connect()] },
			Data_Delete = new() { Enabled = true },
		}), Store, new RunLog());

		// The update goes to the contacts' path and names the contact in its body.
		Assert.Equal([
			"DELETE /api/v4/contacts/103", "DELETE /api/v4/contacts/104", "DELETE /api/v4/matters/201", "DELETE /api/v4/matters/202",
			"DELETE /api/v4/notes/401", "DELETE /api/v4/notes/402", "DELETE /api/v4/practice_areas/301", "DELETE /api/v4/practice_areas/302",
			"PATCH /api/v4/contacts 101 email_addresses 111 true", "PATCH /api/v4/contacts 101 phone_numbers 121 true",
			"PATCH /api/v4/contacts 102 email_addresses 112 true", "PATCH /api/v4/contacts 102 phone_numbers 122 true"],
			Service.Writes.Select(Sent).Order(StringComparer.Ordinal));

		using var Check = Store.Connect();
		var Undone = FrameActionDefaults.Number_OnSuccess(Injection);
		Assert.Equal([("p1", Undone, ""), ("p2", Undone, "")], await Rows<PracticeAreaPacket>(Check));
		Assert.Equal([("c1", Injection, ""), ("c2", Injection, ""), ("c3", Undone, ""), ("c4", Undone, ""), ("c5", Injection, "")], await Rows<ContactPacket>(Check));
		Assert.Equal([("e1", Undone, ""), ("e2", Undone, "")], await Rows<EmailAddressPacket>(Check));
		Assert.Equal([("t1", Undone, ""), ("t2", Undone, "")], await Rows<PhoneAddressPacket>(Check));
		Assert.Equal([("m1", Undone, ""), ("m2", Undone, "")], await Rows<MatterPacket>(Check));
		Assert.Equal([("n1", Undone, ""), ("n2", Undone, "")], await Rows<NotePacket>(Check));
	}

	/// <summary>
	/// A contact's custom field value is taken back by an update of the contact that names the
	/// value's entry to destroy; the site answers with the contact as it keeps it.
	/// </summary>
	[Fact]
	public async Task Undo_TakesBackContactCustomFieldValue()
	{
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			Context.AddRange(
				Injected(new ContactPacket { Id = "c1", Kind = ContactPacketKind.Person, FirstName = "Ann" }, "101", PacketStatus.Active),
				Injected(new CustomFieldValuePacket { Id = "v1", Value = "Web", Parent = Contact("c1"), CustomFieldDefinition = { Id = "d1" } }, "text_line-7"));
			await Context.SaveChangesAsync();
		}
		Service.Written["/api/v4/contacts"] = """{"id":101,"custom_field_values":[]}""";

		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Service.Connect()] },
			Data_Delete = new() { Enabled = true },
		}), Store, new RunLog());

		Assert.Equal(["PATCH /api/v4/contacts 101 custom_field_values text_line-7 true"], Service.Writes.Select(Sent));
		using var Check = Store.Connect();
		Assert.Equal([("v1", FrameActionDefaults.Number_OnSuccess(Injection), "")], await Rows<CustomFieldValuePacket>(Check));
	}
}
