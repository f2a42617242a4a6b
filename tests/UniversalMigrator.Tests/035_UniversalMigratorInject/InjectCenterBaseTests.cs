using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.CenterBase.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.CenterBase;
using UniversalMigrator.Tests.Folder;
using CenterLocalizer = UniversalMigrator.Inject.CenterBase.Localizer;
using CenterOptions = UniversalMigrator.Inject.CenterBase.MigrationEngineOptions;
using ContactAgent = UniversalMigrator.Inject.CenterBase.Agents.ContactAgent;
using MatterAgent = UniversalMigrator.Inject.CenterBase.Agents.MatterAgent;

namespace UniversalMigrator.Tests.Inject.CenterBase;

/// <summary>
/// The injector: a store's contact and its matter saved as instances of the service's contact and
/// matter definitions, against an in-memory service.
/// </summary>
public sealed class InjectCenterBaseTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	[Fact]
	public async Task Inject_AContactAndItsMatter_SavesEachAsAnInstanceLinkedByTheSavedIds()
	{
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			Context.AddRange(
				new Frame<ContactPacket> { Original = new() { Id = "c1", Kind = ContactPacketKind.Person, FirstName = "Ann", LastName = "Lee" } }.Create(),
				new Frame<MatterPacket> { Original = new() { Id = "m1", Subject = "Lease dispute", ClientContact = { Id = "c1" } } }.Create());
			await Context.SaveChangesAsync();
		}
		var Service = new CenterService
		{
			Definitions = { [3] = "Contact", [1001] = "Matter" },
			Fields =
			{
				[3] = """
					[{"FieldId":"f-first","ItemType":1000389,"ObjectType":3,"Label":"First Name","DataType":"Text"},
					{"FieldId":"f-last","ItemType":1000390,"ObjectType":3,"Label":"Last Name","DataType":"Text"},
					{"FieldId":"f-type","ItemType":1001807,"ObjectType":3,"Label":"Category","DataType":"SingleSelect","DropDownValues":[{"Key":"P","Value":"Person"},{"Key":"C","Value":"Company"}]}]
					""",
				[1001] = """
					[{"FieldId":"f-title","ItemType":1026,"ObjectType":1001,"Label":"Title","DataType":"Text"},
					{"FieldId":"f-client","ItemType":1000022,"ObjectType":1001,"Label":"Client Contact ID","DataType":"Lookup","LookupType":3}]
					""",
			},
		};
		var Options = new CenterOptions
		{
			Project_Database = Store.Connection,
			Authorization_ApiClients = new() { Enabled = true, Value = [new CenterClient(Service)] },
			Data_Insert = new() { Enabled = true },
			Include_Contact = new() { Include = true },
			Include_Matter = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new CenterLocalizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<ContactAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<MatterAgent>()));

		// Each save posts its field values as numbered key/value pairs.
		var Saved = Service.Saved.Select(Form => (Form.First(x => x.Key == "objectDefinitionId").Value, Form.Where(x => x.Key.EndsWith("].Key")).Select(x => x.Value).Zip(Form.Where(x => x.Key.EndsWith("].Value")).Select(x => x.Value)).ToDictionary())).ToList();
		Assert.Equal(["3", "1001"], Saved.Select(x => x.Item1));
		Assert.Equal(("Ann", "Lee", "P"), (Saved[0].Item2["f-first"], Saved[0].Item2["f-last"], Saved[0].Item2["f-type"]));
		// The matter names its client by the id the service gave the contact.
		Assert.Equal(("Lease dispute", "3-1"), (Saved[1].Item2["f-title"], Saved[1].Item2["f-client"]));
		using var Context2 = Store.Connect();
		Assert.Equal("3-1", (await Context2.DbSet<ContactPacket>().SingleAsync()).Result.Id);
		Assert.Equal("1001-2", (await Context2.DbSet<MatterPacket>().SingleAsync()).Result.Id);
	}
}
