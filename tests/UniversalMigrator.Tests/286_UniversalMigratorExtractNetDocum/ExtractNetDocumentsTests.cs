using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.NetDocuments.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.NetDocuments;
using NetDocumentsLocalizer = UniversalMigrator.Extract.NetDocuments.Localizer;
using NetDocumentsOptions = UniversalMigrator.Extract.NetDocuments.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.NetDocuments;

/// <summary>
/// The NetDocuments extractor: a signed-in client on a local site that answers like the service
/// resolves the cabinet, and the users of its repository come into the store.
/// </summary>
public sealed class ExtractNetDocumentsTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly NetDocumentsSite Site = new();

	public void Dispose()
	{
		Site.Dispose();
		Store.Dispose();
	}

	[Fact]
	public async Task Extract_TheRepositoryUsers_MakesAUserPerMember_WithItsKindAndStatus()
	{
		// The cabinet list's path is a text of the service that the repository does not hold; the
		// table gives its own name.
		Site.Answers["GET /V4"] = """[{"Id":"NG-CAB1","Name":"Main","RepositoryId":"CA-REPO1","RepositoryName":"Firm"}]""";
		Site.Answers["GET /v1/CA-REPO1/users"] = """
			{"InternalMembers":[{"Guid":"G1","FirstName":"Ann","LastName":"Lee","Email":"ann@firm.test","Username":"ann","IsInternal":true}],
			 "ExternalMembers":[{"Guid":"G2","FirstName":"Bob","LastName":"Ray","Email":"bob@client.test","Username":"bob","IsInternal":false,"InactivateUser":true}]}
			""";
		var Options = new NetDocumentsOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [await Site.ConnectAsync()] },
			Authorization_Cabinet = "NG-CAB1",
			Include_User = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new NetDocumentsLocalizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<CabinetResolverAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<UserAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.Status, x.Final.Email));
		// The member whose account is to be inactivated is kept as a locked-out (archived) user.
		Assert.Equal([
			("G1", UserPacketKind.Internal, PacketStatus.Active, "ann@firm.test"),
			("G2", UserPacketKind.External, PacketStatus.Archived, "bob@client.test")], Users);
	}
}
