using System.Net.Http;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.ZenleVik.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.ZenleVik;
using UniversalMigrator.Tests.Extract.AmazonS3;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Inject.ZenleVik;

namespace UniversalMigrator.Tests.Inject.ZenleVik;

/// <summary>
/// The injector's practice areas through the engine's own phases against an in-memory service: a
/// name the service already lists is reused, another one is created.
/// </summary>
public sealed class InjectZenleVikTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	[Fact]
	public async Task Inject_PracticeAreas_ReusesAListedOneAndCreatesTheOther()
	{
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			Context.AddRange(
				new Frame<PracticeAreaPacket> { Original = { Id = "p1", Subject = "Family Law" } }.Create(),
				new Frame<PracticeAreaPacket> { Original = { Id = "p2", Subject = "Tax" } }.Create());
			await Context.SaveChangesAsync();
		}
		var Service = new ZenleVikService { List = """[{"id":4,"name":"Family Law"}]""" };
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Authorization_ApiClients = new() { Enabled = true, Value = [Service.Connect()] },
			Data_Insert = new() { Enabled = true },
			Include_PracticeArea = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<PracticeAreaAgent>()));

		var Write = Assert.Single(Service.Writes);
		Assert.Equal((HttpMethod.Post, "Tax"), (Write.Method, (string?)Write.Body!["name"]));
		using var Check = Store.Connect();
		var Results = await Check.DbSet<PracticeAreaPacket>().OrderBy(x => x.Id).Select(x => x.Result.Id).ToListAsync();
		Assert.Equal(["4", "501"], Results);
	}
}
