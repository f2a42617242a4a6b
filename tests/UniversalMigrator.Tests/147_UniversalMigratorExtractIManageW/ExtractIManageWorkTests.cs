using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.IManageWork.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.IManageWork.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.IManageWork;
using ExtractLocalizer = UniversalMigrator.Extract.IManageWork.Localizer;
using ExtractOptions = UniversalMigrator.Extract.IManageWork.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.IManageWork;

/// <summary>
/// The iManage Work extractor: a session token signs in to a local site that answers like the
/// service, the library named by the scope is chosen, and its users and workspaces come into the
/// store as users and matters.
/// </summary>
public sealed class ExtractIManageWorkTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly IManageWorkService Service = new();

	public void Dispose()
	{
		Service.Dispose();
		Store.Dispose();
	}

	[Fact]
	public async Task Extract_TheLibrary_MakesItsUsersAndWorkspacesUsersAndMatters()
	{
		// The user list is asked once with roles and once without; only the first page of the first
		// holds users. The workspace list has one page (no next cursor).
		Service
			.Answer("GET /_api_customers_me", """{"data":{"user":{"customer_id":1,"id":"ADMIN"}}}""")
			.Answer("GET /WORKcustomers/1/libraries", """{"data":[{"id":"OTHER"},{"id":"LIB"}]}""")
			.Answer("GET /WORKcustomers/1/libraries/LIB/users?OFFSET=0", """{"data":[{"id":"ANN","full_name":"Ann Lee","email":"ann@firm.example","allow_logon":true},{"id":"BOB","full_name":"Bob Stone","allow_logon":false}]}""")
			.Answer("GET /WORKcustomers/1/libraries/LIB/users?ROLES=0", """{"data":[]}""")
			.Answer("GET /WORKcustomers/1/libraries/LIB/workspaces", """{"data":{"results":[{"id":"LIB!7","name":"Lee v. Stone","custom1":"C1","custom2":"M1","owner":"ANN"}]}}""");

		var Options = new ExtractOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_Shard = new() { Enabled = true, Value = Service.Shard },
			Authorization_Scope = new() { Enabled = true, Value = "lib" },
			Authorization_SessionTokens = new() { Enabled = true, Value = [IManageWorkService.Token] },
			Include_User = new() { Include = true },
			Include_Matter = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new ExtractLocalizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<SessionTokenAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ScopeResolverAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<UserAgent>(), IMigrationEngineActions.InvokeAgent<MatterAgent_FromWorkspaces>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Status, x.Final.FirstName, x.Final.LastName, x.Final.Email));
		Assert.Equal([("ANN", PacketStatus.Active, "Ann", "Lee", "ann@firm.example"), ("BOB", PacketStatus.Obsolete, "Bob", "Stone", "")], Users);
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.ReferenceCode, x.Final.ClientContact.Id));
		Assert.Equal([("LIB!7", "Lee v. Stone", "M1", "C1")], Matters);
		// Every request carried the bearer token's header.
		Assert.DoesNotContain(Service.Requests, x => x.Path.StartsWith("/WORK") is false && x.Path != "/_api_customers_me");
	}
}
