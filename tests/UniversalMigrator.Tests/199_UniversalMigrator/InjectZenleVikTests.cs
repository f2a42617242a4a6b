using System.Net.Http;
using System.Text.Json.Nodes;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.ZenleVik;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Inject.ZenleVik;

namespace UniversalMigrator.Tests.Inject.ZenleVik;

/// <summary>
/// The injector through its engine's own phases, every include on, against an in-memory service
/// that numbers what it creates from 501; one agent and one group at a time, so the requests come
/// in the engine's order.
/// </summary>
public sealed class InjectZenleVikTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private static Frame<TPacket> New<TPacket>(TPacket Packet) where TPacket : Packet, new() => new Frame<TPacket> { Original = Packet }.Create();

	/// <summary>
	/// A write as the ids in its path and what its body names, links and sets.
	/// </summary>
	private static string Sent((HttpMethod Method, string Path, JsonNode? Body) Write)
	{
		var Ids = Write.Path.Split('/').Where(x => x.Length > 0 && x.All(char.IsAsciiDigit));
		var Texts = new[] { "name", "first_name", "subject", "email", "work_phone_number", "main_phone_number", "path", "description" }.Select(x => (string?)Write.Body?[x]);
		var Links = new[] { "practice_area_reference", "billing_contact", "client", "company", "case" }.Select(x => Write.Body?[x]?["id"] is { } Id ? $"{x}={Id}" : null);
		var Values = Write.Body?["custom_field_values"]?.AsArray().Select(x => $"{x!["id"]}={x["value"]}") ?? [];
		return string.Join(" ", Ids.Prepend($"{Write.Method}").Concat(Texts).Concat(Links).Concat(Values).Where(x => x is { Length: > 0 }));
	}

	/// <summary>
	/// Practice areas "Family Law" (which the service lists as 4) and "Tax"; Ann Lee and Acme, each
	/// with a work e-mail and phone, Acme also with a two-digit fax; matters m1 (Ann, Family Law) and m2 (Acme, Tax); a note on each
	/// contact and matter and one on a matter the store does not hold; two matter fields and a value
	/// of each; a time-entry pick-list field with one option; a document folder in each matter.
	/// </summary>
	[Fact]
	public async Task Inject_SendsEachRecord_WithTheIdsTheServiceReturned()
	{
		var Ann = PolymorphicIds.From("c1", MigrationDbContextTables.ContactPacket);
		var Acme = PolymorphicIds.From("c2", MigrationDbContextTables.ContactPacket);
		var Lease = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket);
		var Sale = PolymorphicIds.From("m2", MigrationDbContextTables.MatterPacket);
		using (var Context = Store.Connect())
		{
			Context.AddRange(
				New(new PracticeAreaPacket { Id = "p1", Subject = "Family Law" }),
				New(new PracticeAreaPacket { Id = "p2", Subject = "Tax" }),
				New(new ContactPacket { Id = "c1", Kind = ContactPacketKind.Person, FirstName = "Ann", LastName = "Lee" }),
				New(new ContactPacket { Id = "c2", Kind = ContactPacketKind.Company, FullName = "Acme" }),
				New(new EmailAddressPacket { Id = "e1", Parent = Ann, Location = AddressPacketLocation.Work, Value = "ann@lee.test" }),
				New(new EmailAddressPacket { Id = "e2", Parent = Acme, Location = AddressPacketLocation.Work, Value = "desk@acme.test" }),
				New(new PhoneAddressPacket { Id = "t1", Parent = Ann, Location = AddressPacketLocation.Work, Kind = PhoneAddressPacketKind.Phone, PhoneNumber = "555-0101" }),
				New(new PhoneAddressPacket { Id = "t2", Parent = Acme, Location = AddressPacketLocation.Work, Kind = PhoneAddressPacketKind.Phone, PhoneNumber = "555-0202" }),
				New(new PhoneAddressPacket { Id = "t3", Parent = Acme, Location = AddressPacketLocation.Work, Kind = PhoneAddressPacketKind.Fax, PhoneNumber = "12" }),
				New(new MatterPacket { Id = "m1", Status = PacketStatus.Active, Subject = "Lease", ClientContact = { Id = "c1" }, PracticeArea = { Id = "p1" } }),
				New(new MatterPacket { Id = "m2", Status = PacketStatus.Active, Subject = "Sale", ClientContact = { Id = "c2" }, PracticeArea = { Id = "p2" } }),
				New(new NotePacket { Id = "n1", Subject = "Called Ann", Parent = Ann }),
				New(new NotePacket { Id = "n2", Subject = "Wrote Acme", Parent = Acme }),
				New(new NotePacket { Id = "n3", Subject = "Lease signed", Parent = Lease }),
				New(new NotePacket { Id = "n4", Subject = "Deed filed", Parent = Sale }),
				New(new NotePacket { Id = "n5", Subject = "Stray", Parent = PolymorphicIds.From("m9", MigrationDbContextTables.MatterPacket) }),
				New(new CustomFieldDefinitionPacket { Id = "d1", Subject = "Court", Kind = CustomFieldDefinitionPacketKind.TextLine, Parent = { Type = MigrationDbContextTables.MatterPacket } }),
				New(new CustomFieldDefinitionPacket { Id = "d2", Subject = "Judge", Kind = CustomFieldDefinitionPacketKind.TextLine, Parent = { Type = MigrationDbContextTables.MatterPacket } }),
				New(new CustomFieldDefinitionPacket { Id = "d3", Subject = "Travel", Kind = MigrationDbContextTables.CustomFieldPresetPacket, Parent = { Type = MigrationDbContextTables.TimeActivityPacket } }),
				New(new CustomFieldPresetPacket { Id = "o1", Subject = "Train", CustomFieldDefinition = { Id = "d3" } }),
				New(new CustomFieldValuePacket { Id = "v1", Parent = Lease, CustomFieldDefinition = { Id = "d1" }, Value = "County" }),
				New(new CustomFieldValuePacket { Id = "v2", Parent = Sale, CustomFieldDefinition = { Id = "d2" }, Value = "Ray" }),
				New(new DocumentFolderPacket { Id = "f1", ReferenceCode = "F-1", Parent = Lease, Folder = { RelativePath = "/Lease/Pleadings/" } }),
				New(new DocumentFolderPacket { Id = "f2", ReferenceCode = "F-2", Parent = Sale, Folder = { RelativePath = "/Sale/Deeds/Signed/" } }));
			await Context.SaveChangesAsync();
		}
		var Service = new ZenleVikService { List = """[{"id":4,"name":"Family Law"}]""" };

		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Service.Connect()] },
			Data_Insert = new() { Enabled = true },
			Concurrent_Agents = new() { Limit = 1 },
			Concurrent_Groups = new() { Limit = 1 },
		}), Store, new RunLog());

		// A matter is sent once per name that the agent makes for it, most specific first, each
		// later one to the id the first gave. A folder is sent to its matter's id with its path
		// below the top folder. A pick-list option is sent to its field's id.
		Assert.Equal(
		[
			"POST Tax",
			"POST Court", "POST Judge", "POST Travel", "POST 504",
			"POST Ann", "PUT 506", "PUT 506 5550101", "PUT 506 ann@lee.test",
			"POST Acme", "PUT 507", "PUT 507 5550202", "PUT 507 desk@acme.test",
			"POST 506 Called Ann client=506", "POST 507 Wrote Acme company=507",
			"POST Lease-Ann Lee-m1-1 practice_area_reference=4 billing_contact=506", "PUT 510 Lease-Ann Lee-m1 practice_area_reference=4 billing_contact=506",
			"PUT 510 Lease-Ann Lee practice_area_reference=4 billing_contact=506", "PUT 510 Lease practice_area_reference=4 billing_contact=506",
			"POST Sale-Acme-m2-2 practice_area_reference=501 billing_contact=507", "PUT 511 Sale-Acme-m2 practice_area_reference=501 billing_contact=507",
			"PUT 511 Sale-Acme practice_area_reference=501 billing_contact=507", "PUT 511 Sale practice_area_reference=501 billing_contact=507",
			"POST 510 Lease signed case=510", "POST 511 Deed filed case=511",
			"PUT 510 502=County", "PUT 511 503=Ray",
			"POST 510 Pleadings F-1", "POST 511 Deeds/Signed F-2",
		], Service.Writes.Select(Sent));

		using var Check = Store.Connect();
		async Task<List<string>> Results<T>() where T : Packet, new()
			=> await Check.DbSet<T>().OrderBy(x => x.Id).Select(x => x.Id + ":" + x.Result.Id).ToListAsync();
		Assert.Equal(["p1:4", "p2:501"], await Results<PracticeAreaPacket>());
		Assert.Equal(["c1:506", "c2:507"], await Results<ContactPacket>());
		Assert.Equal(["e1:c1,Email,Success", "e2:c2,Email,Success"], await Results<EmailAddressPacket>());
		// A fax of fewer than four digits is no number: it fails and is not sent.
		Assert.Equal(["t1:c1,WorkPhone,Success", "t2:c2,PrimaryPhone,Success", "t3:c2,FaxPhone,Failed"], await Results<PhoneAddressPacket>());
		Assert.Equal(["m1:510", "m2:511"], await Results<MatterPacket>());
		Assert.Equal(["n1:508", "n2:509", "n3:512", "n4:513", "n5:"], await Results<NotePacket>());
		// A value is stored under its matter's id, as the agent sends it by updating the matter.
		Assert.Equal(["v1:510", "v2:511"], await Results<CustomFieldValuePacket>());
		Assert.Equal(["f1:514", "f2:515"], await Results<DocumentFolderPacket>());
		var Fields = await Check.DbSet<CustomFieldDefinitionPacket>().OrderBy(x => x.Id).Select(x => x.Result.Id).ToListAsync();
		Assert.Equal([502L, 503L, null], Fields.Select(x => UniversalMigrator.Common.ZenleVik.Agents.CustomFieldDefinitionResult.Parse(x, null).Matter?.CustomFieldId));
		// The option of the time-entry field d3 (504) is kept under that type.
		Assert.Equal(["""o1:{"Time":"Train"}"""], await Results<CustomFieldPresetPacket>());
		var Stray = await Check.DbSet<NotePacket>().SingleAsync(x => x.Id == "n5");
		Assert.Contains(nameof(MissingReferenceException), Stray.Error.Description);
	}
}
