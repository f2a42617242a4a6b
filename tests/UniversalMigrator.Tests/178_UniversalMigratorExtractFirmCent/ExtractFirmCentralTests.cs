using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.FirmCentral.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.TimeEntries.MatterTimeEntries;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.FirmCentral.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using FirmCentralOptions = UniversalMigrator.Extract.FirmCentral.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.FirmCentral;

/// <summary>
/// The FirmCentral extractor's time entries. Every address of the service starts with its base
/// address, a text that is not in this repository, so no request of a real run reaches a site; the
/// test hands the client-info results and the time entries, read from the service's JSON by the
/// client's serializer, in place of the reads, and the engine's phases convert them into the store.
/// Every other read stays unserved (its address is not in this repository) and fails on its
/// placeholder address, so that exception is expected.
/// </summary>
public sealed class ExtractFirmCentralTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// The time entries of the matters, as the service's page of them gives them.
	/// </summary>
	private sealed class TimeEntries : TimeActivityApiQuery
	{
		protected override IAsyncEnumerable<MatterTimeEntryJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) =>
			ConfiguredJsonSerializers.Default.Deserialize<CollectionResponseJson<MatterTimeEntryJson>>("""
				{"Collection":[
				 {"Id":"{A1B2","MatterId":"{M-7","UserId":"{U-3","ActivityDescription":"Call with client","ExternalNarrative":" ","Duration":5400,"Rate":200,"IsBilled":false},
				 {"Id":"{A1B3","MatterId":"{M-7","UserId":"{U-3","ExternalNarrative":"Filing","Duration":3600,"Rate":100,"IsBilled":true,"BillId":"{B-1"}]}
				""").EmptyIfNull().ToAsyncEnumerable();
	}

	/// <summary>
	/// One ledger account's summary, with one transaction, as the service's summary gives it.
	/// </summary>
	private sealed class Ledger : GeneralLedgerSummaryApiQuery
	{
		protected override IAsyncEnumerable<GeneralLedgerSummaryJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) =>
			new[] { ConfiguredJsonSerializers.Default.Deserialize<GeneralLedgerSummaryJson>("""
				{"Id":"acc1","OpeningBalance":10,"Transactions":[{"Id":"t1","AccountId":"acc1","EventType":"Payment","SourceId":"s1","CreditAmount":5,"DebitAmount":0}]}
				""")! }.ToAsyncEnumerable();
	}

	/// <summary>
	/// One matter, with a related party that has a home address (AddressType 1), as the service's
	/// matter gives it.
	/// </summary>
	private sealed class Matters : MatterGetApiQuery
	{
		protected override IAsyncEnumerable<UniversalMigrator.Connectivity.FirmCentral.Matters.Item.MatterJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) =>
			new[] { ConfiguredJsonSerializers.Default.Deserialize<UniversalMigrator.Connectivity.FirmCentral.Matters.Item.MatterJson>("""
				{"Id":"m-9","RelatedIdentities":[{"Id":"r1","Name":"Ann Lee","Addresses":[{"Id":"a1","AddressType":1,"City":"Austin"}]}]}
				""")! }.ToAsyncEnumerable();
	}

	[Fact]
	public async Task Extract_TimeEntries_WithTheirMatterUserAndTotal()
	{
		var Client = new ApiClient(new Shard { Name = "local", HostName = "localhost" }, new ApiClientToken { CobaltAjaxToken = "t", Site = "s", CoSessionToken = "c", WebSessionId = "w" },
			HttpRequestMessageSenders.SendUsingHttpClient(), HttpRequestMessageSenders.SendUsingHttpClient(), HttpRequestMessageBuilders.Default);
		var Results = new ApiClientInfoResults { ApiClients = [Client], DefaultClient = Client };
		var Options = EngineRun.EveryInclude(new FirmCentralOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
		});

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, Store, Log, x => x is UriFormatException, Results, new TimeEntries { ApiClients = Results, Cache = null!, Features = null! }, new Ledger { ApiClients = Results, Cache = null! }, new Matters { ApiClients = Results, Cache = null! });

		using var Context = Store.Connect();
		var Times = (await Context.DbSet<TimeActivityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Parent.Id, x.Final.User.Id, $"{x.Final.Description}", x.Final.Duration, x.Final.Total.Override));
		// The ids lose their braces and case; a blank narrative (the harmless mistake) falls back to
		// the activity's description.
		Assert.Equal([("a1b2", "m-7", "u-3", "Call with client", TimeSpan.FromHours(1.5), 300m), ("a1b3", "m-7", "u-3", "Filing", TimeSpan.FromHours(1), 100m)], Times);
		// The opening balance and the transaction are activities of the account's ledger category.
		Assert.Equal([(5m, "acc1"), (10m, "acc1")], (await Context.DbSet<GlActivityPacket>().ToListAsync()).Select(x => (x.Final.Amount, x.Final.GlCategory.Id)).Order());
		// A related party's home address keeps the home location.
		Assert.Equal([("Austin", AddressPacketLocation.Home)], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.City, x.Final.Location)));
	}
}
