using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.CenterBase.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.CenterBase;
using ContactAgent = UniversalMigrator.Extract.CenterBase.Agents.ContactAgent;
using CenterLocalizer = UniversalMigrator.Extract.CenterBase.Localizer;
using CenterOptions = UniversalMigrator.Extract.CenterBase.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.CenterBase;

/// <summary>
/// The extractor: the contacts of the service's contact definition, read through their fields,
/// against an in-memory service.
/// </summary>
public sealed class ExtractCenterBaseTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	[Fact]
	public async Task Extract_TheContacts_MakesAContactPerInstanceWithItsNameAndKind()
	{
		var Service = new CenterService
		{
			Definitions = { [3] = "Contact" },
			Fields =
			{
				[3] = """
					[{"FieldId":"f-first","ItemType":1000389,"ObjectType":3,"Label":"First Name","DataType":"Text"},
					{"FieldId":"f-last","ItemType":1000390,"ObjectType":3,"Label":"Last Name","DataType":"Text"},
					{"FieldId":"f-name","ItemType":1026,"ObjectType":3,"Label":"Name","DataType":"Text"},
					{"FieldId":"f-type","ItemType":1001807,"ObjectType":3,"Label":"Category","DataType":"SingleSelect"}]
					""",
			},
			Instances =
			{
				[3] = """
					[{"ObjectId":"C1","ObjectType":3,"Name":"Ann Lee","Fields":[{"FieldId":"f-first","DataValue":"Ann"},{"FieldId":"f-last","DataValue":"Lee"},{"FieldId":"f-type","DataValue":"Person"}]},
					{"ObjectId":"C2","ObjectType":3,"Name":"Acme","Fields":[{"FieldId":"f-name","DataValue":"Acme Ltd"}]}]
					""",
			},
		};
		var Options = new CenterOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [new CenterClient(Service)] },
			Include_Contact = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new CenterLocalizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<ContactAgent>()));

		using var Context = Store.Connect();
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.FirstName, x.Final.LastName, x.Final.FullName));
		// The type "Person" makes a person; without a type and with fewer than two name parts the
		// instance is a company.
		Assert.Equal([("C1", ContactPacketKind.Person, "Ann", "Lee", ""), ("C2", ContactPacketKind.Company, "", "", "Acme Ltd")], Contacts);
	}
}
