using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.IManageWork.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.IManageWork.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.IManageWork;
using InjectLocalizer = UniversalMigrator.Inject.IManageWork.Localizer;
using InjectOptions = UniversalMigrator.Inject.IManageWork.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Inject.IManageWork;

/// <summary>
/// The iManage Work injector: the store's user categories become library groups in a local site
/// that answers like the service, an existing group being reused by its id.
/// </summary>
public sealed class InjectIManageWorkTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly IManageWorkService Service = new();

	public void Dispose()
	{
		Service.Dispose();
		Store.Dispose();
	}

	[Fact]
	public async Task Inject_TheUserCategories_ReusesTheExistingGroupAndAddsTheOther()
	{
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			Context.AddRange(
				new Frame<UserCategoryPacket> { Original = new() { Id = "g1", ReferenceCode = "PARTNERS", Subject = "Partners" } }.Create(),
				new Frame<UserCategoryPacket> { Original = new() { Id = "g2", ReferenceCode = "STAFF", Subject = "Staff" } }.Create());
			await Context.SaveChangesAsync();
		}
		Service
			.Answer("GET /_api_customers_me", """{"data":{"user":{"customer_id":1,"id":"ADMIN"}}}""")
			.Answer("GET /WORKcustomers/1/libraries", """{"data":[{"id":"LIB"}]}""")
			.Answer("GET /WORKcustomers/1/libraries/LIB/groups?OFFSET=0", """{"data":[{"id":"PARTNERS","full_name":"Partners"}]}""")
			.Answer("POST /WORKcustomers/1/libraries/LIB/groups", """{}""")
			.Answer("GET /WORKcustomers/1/libraries/LIB/groups/STAFF", """{"data":{"id":"STAFF","full_name":"Staff","enabled":true}}""");

		var Options = new InjectOptions
		{
			Project_Database = Store.Connection,
			Authorization_Shard = new() { Enabled = true, Value = Service.Shard },
			Authorization_Scope = new() { Enabled = true, Value = "LIB" },
			Authorization_SessionTokens = new() { Enabled = true, Value = [IManageWorkService.Token] },
			Data_Insert = new() { Enabled = true },
			Include_UserCategory = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new InjectLocalizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<SessionTokenAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ScopeResolverAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<UserCategoryAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Store2 = Store.Connect();
		Assert.Equal([("g1", "PARTNERS"), ("g2", "STAFF")], (await Store2.DbSet<UserCategoryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Result.Id)));
		// One group is added, named and keyed by its category; the body's keys come from the client's
		// key table, whose text is not in the repository, so they read as the table's member names.
		var Added = Assert.Single(Service.Requests, x => x.Method == "POST");
		Assert.Equal("""{"id":"STAFF","enabled":true,"fullname":"Staff","isexternal":false}""", JsonSerializer.Serialize(JsonSerializer.Deserialize<JsonElement>(Added.Body)));
	}
}
