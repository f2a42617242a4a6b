using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.WelnoVo;
using Records = UniversalMigrator.Extract.WelnoVo.Legacy;

namespace UniversalMigrator.Tests.Extract.WelnoVo;

/// <summary>
/// The WelnoVo extractor's bankruptcy cases. Their query is in a text table that is not in this
/// repository, so the case, account and referral rows are handed to the database in place of the
/// queries; the agent's conversion and the store run as the engine joins them.
/// </summary>
public sealed class ExtractWelnoVoTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"welnovo-{Guid.NewGuid():N}.sqlite");

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private sealed class Database : Module.LegacyDatabase
	{
		private static Records.MatterBankruptcy Case(string Id, string AccountId, DateTime? Closed) => new()
		{
			Id = Id, ReferenceCode = $"B{Id}", Subject = $"Case {Id}", AccountId = AccountId, ContactId = "7",
			Date_Opened = new DateTime(2020, 1, 2), Date_Closed = Closed,
			Custom_Matter_BankruptcyStatus = "", Custom_Matter_BankruptcyLocation = "", Custom_Matter_CourtName = "",
			Custom_Matter_Division = "", Custom_Matter_District = "", Custom_Matter_BankruptcyHearingDate = null,
		};

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => new[] { Case("1", "A1", null), Case("2", "A9", new DateTime(2021, 5, 6)) }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[] { new Records.Account { Id = "A1", ReferenceCode = "ACC", ClientId = "C1", OriginatingAttorneyId = "U1", ResponsibleAttorneyId = "U2", ReferralSourceId = "R1", Created_By_Id = "U3" } }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[] { new Records.ContactReferral { Id = "R1", ReferenceCode = "REF", ContactId = "8" } }.ToAsyncEnumerable() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_Matter = new() { Include = true },
		Include_MatterParticipatingUser = new() { Include = true },
	};

	[Fact]
	public async Task Extract_BankruptcyCasesWithTheirAccountsAttorneys()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(), x => x.RegisterType<Database>().As<Module.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.MatterBankruptcyAgent>()));

		using var Context = Store.Connect();
		// A case with its account takes the account's number into its own; one whose account is
		// missing keeps its own number, and a closed date closes it.
		Assert.Equal([(MatterPacket.Create_DisplayNumber("B1", "ACC"), PacketStatus.Current), ("B2", PacketStatus.Closed)],
			(await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Final.ReferenceCode, x.Final.Status)).Order());

		// The account's two attorneys take part in its case; the case without an account has none.
		Assert.Equal(2, (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Count(x => x.Final.Participant.Id is { Length: > 0 }));
	}
}
