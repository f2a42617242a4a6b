using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.NetDocuments.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.NetDocuments;
using NetDocumentsLocalizer = UniversalMigrator.Inject.NetDocuments.Localizer;
using NetDocumentsOptions = UniversalMigrator.Inject.NetDocuments.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Inject.NetDocuments;

/// <summary>
/// The NetDocuments injector: the store's user categories become the repository's groups on a local
/// site that answers like the service, a group of the same name being kept.
/// </summary>
public sealed class InjectNetDocumentsTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly NetDocumentsSite Site = new();

	public void Dispose()
	{
		Site.Dispose();
		Store.Dispose();
	}

	[Fact]
	public async Task Inject_TheUserCategories_KeepsTheGroupOfTheSameName_AndAddsTheOther()
	{
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			Context.AddRange(
				new Frame<UserCategoryPacket> { Original = new() { Id = "c1", Kind = UserPacketKind.Internal, Subject = "Paralegals" } }.Create(),
				new Frame<UserCategoryPacket> { Original = new() { Id = "c2", Kind = UserPacketKind.External, Subject = "Clients" } }.Create());
			await Context.SaveChangesAsync();
		}
		// The cabinet list's path is a text of the service that the repository does not hold; the
		// table gives its own name.
		Site.Answers["GET /V4"] = """[{"Id":"NG-CAB1","Name":"Main","RepositoryId":"CA-REPO1","RepositoryName":"Firm"}]""";
		Site.Answers["GET /groups/CA-REPO1"] = """[{"Group":{"Guid":"GR-1","Name":"Paralegals","Type":"Internal"}},{"Group":{"Guid":"GR-9","Name":"Partners","Type":"Internal"}}]""";
		Site.Answers["POST /groups/CA-REPO1"] = """{"Group":{"Guid":"GR-2","Name":"Clients","Type":"External"}}""";
		var Options = new NetDocumentsOptions
		{
			Project_Database = Store.Connection,
			Authorization_ApiClients = new() { Enabled = true, Value = [await Site.ConnectAsync()] },
			Authorization_Cabinet = "NG-CAB1",
			Data_Insert = new() { Enabled = true },
			Include_UserCategory = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new NetDocumentsLocalizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<CabinetResolverAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<UserCategoryAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Check = Store.Connect();
		Assert.Equal([("c1", "GR-1"), ("c2", "GR-2")], (await Check.DbSet<UserCategoryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Result.Id)));
		// Only the missing category is added, as a group for external users.
		var Added = Assert.Single(Site.Calls, x => x.Call == "POST /groups/CA-REPO1");
		Assert.Contains("Clients", Added.Body);
	}
}
