using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.PcLaw2021;

namespace UniversalMigrator.Tests.Extract.PcLaw2021;

/// <summary>
/// The extractor's matter custom field groups, read from the group files in a temporary folder
/// through the module's own cache and agent. The database readers' queries are in tables that are
/// not in this repository.
/// </summary>
public sealed class ExtractPcLaw2021Tests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Folder = Directory.CreateTempSubdirectory("pclaw-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Folder, true);
	}

	private void Group(long Id, string Subject, string FieldType) => File.WriteAllText(Path.Combine(Folder, $"{Id}.xml"), $"""
		<CustomFieldGroup>
			<Id>{Id}</Id><Version>1</Version><Subject>{Subject}</Subject><Description>About {Subject}</Description>
			<Field><Id>1</Id><DisplayOrder>3</DisplayOrder><Subject>{Subject} field</Subject><Type>{FieldType}</Type><Length>20</Length></Field>
		</CustomFieldGroup>
		""");

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Path.Combine(Folder, "pclaw.sqlite")}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_CustomFieldDefinition_RootPath = new() { Enabled = true, Value = Folder },
		Include_MatterCustomFieldCategory = new() { Include = true },
		Include_MatterCustomFieldDefinition = new() { Include = true },
	};

	[Fact]
	public async Task Extract_MatterCustomFieldGroupsFromTheirFiles()
	{
		Group(1, "Court", "TEXT");
		Group(2, "Dates", "DATE");

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.CustomFieldDefinitionAgent>()));

		using var Context = Store.Connect();
		// Each file is a category of its own id; a field of the same id in two groups stays two
		// definitions, each of its type's kind.
		Assert.Equal(["1", "2"], (await Context.DbSet<CustomFieldCategoryPacket>().ToListAsync()).Select(x => x.Final.Id).Order());
		Assert.Equal([("Court field", CustomFieldDefinitionPacketKind.TextLine, 3L), ("Dates field", CustomFieldDefinitionPacketKind.Date, 3L)],
			(await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.Kind, (long)x.Final.DisplayOrder)).Order());
	}
}
