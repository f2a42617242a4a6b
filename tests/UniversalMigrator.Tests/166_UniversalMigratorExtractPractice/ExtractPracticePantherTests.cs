using Framework;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.PracticePanther.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.PracticePanther;

namespace UniversalMigrator.Tests.Extract.PracticePanther;

/// <summary>
/// The extractor's contact and matter agents over its caches, against an in-memory service that
/// answers the API's list and current-user requests.
/// </summary>
public sealed class ExtractPracticePantherTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	[Fact]
	public async Task Extract_ContactsAndMatters_NameEachMattersClientByItsAccountsPrimaryContact()
	{
		var Service = new PracticePantherService(new()
		{
			["accounts"] = """[{"id":"a1","display_name":"Lee, Ann","primary_contact":{"id":"c1"},"company_custom_field_values":[]},{"id":"a2","display_name":"Beta Corp","company_name":"Beta Corp","primary_contact":{"id":"c2"},"company_custom_field_values":[]},{"id":"a3","display_name":"Gamma LLC","company_name":"Gamma LLC","company_custom_field_values":[]}]""",
			["contacts"] = """[{"id":"c1","account_ref":{"id":"a1"},"display_name":"Ann Lee","first_name":"Ann","last_name":"Lee","email":"ann@client.example"},{"id":"c2","account_ref":{"id":"a2"},"email":"office@beta.example"}]""",
			["matters"] = """[{"id":"m1","name":"Lee estate","status":"Open","account_ref":{"id":"a1"}},{"id":"m2","name":"Beta lease","status":"Closed","account_ref":{"id":"a2"}},{"id":"m3","name":"Gamma loan","status":"Open","account_ref":{"id":"a3"}}]""",
		});
		var Log = new RunLog();

		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Service.Connect()] },
			Include_Contact = new() { Include = true },
			Include_ContactEmailAddress = new() { Include = true },
			Include_ContactRelatedContact = new() { Include = true },
			Include_Matter = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<PersonContactAgent_Active>(),
				IMigrationEngineActions.InvokeAgent<CompanyContactAgent_Active>(),
				IMigrationEngineActions.InvokeAgent<MatterAgent<MatterCache_Active, ActivePacketStatusProvider>>()));

		Assert.DoesNotContain(Log.Entries, x => x.Level >= LogLevel.Error);
		using var Context = Store.Connect();
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).ToDictionary(x => x.Id, x => (x.Final.Kind, x.Final.FullName));
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).ToDictionary(x => x.Id, x => (x.Final.Subject, x.Final.Status, x.Final.ClientContact.Id));
		// Ann is her account's primary contact, so she stands for it; Beta's primary contact has no
		// name, so the company stands for itself, as Gamma, without a primary contact, does.
		Assert.Equal([(ContactPacketKind.Person, "Ann Lee"), (ContactPacketKind.Company, "Beta Corp"), (ContactPacketKind.Company, "Gamma LLC")], Contacts.Values.OrderBy(x => x.FullName));
		var Ann = Contacts.Single(x => x.Value.FullName == "Ann Lee").Key;
		var Beta = Contacts.Single(x => x.Value.FullName == "Beta Corp").Key;
		Assert.Equal(("Lee estate", PacketStatus.Active, Ann), Matters["m1"]);
		Assert.Equal(("Beta lease", PacketStatus.Archived, Beta), Matters["m2"]);
		Assert.Equal(("Gamma loan", PacketStatus.Active, Contacts.Single(x => x.Value.FullName == "Gamma LLC").Key), Matters["m3"]);
	}

	/// <summary>
	/// A payment becomes a ledger transaction and its lines: the payment, the applied part and the
	/// refund, each negated but the first; a line of zero is left out.
	/// </summary>
	[Fact]
	public async Task Extract_Payments_WriteTheTransactionAndItsNonZeroLines()
	{
		var Service = new PracticePantherService(new()
		{
			["payments"] = """[{"id":"p1","bank_account":{"id":"b1"},"payee":"Ann","number":42,"date":"2024-01-05T00:00:00Z","total_amount":100,"unapplied_amount":30,"refundedamount":10},{"id":"p2","bank_account":{"id":"b1"},"number":43,"date":"2024-01-06T00:00:00Z","total_amount":50,"unapplied_amount":50}]""",
		});
		var Log = new RunLog();
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Service.Connect()] },
			Include_GlTransaction = new() { Include = true },
			Include_GlActivity = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<FinancialTransactionAgent>()));

		Assert.DoesNotContain(Log.Entries, x => x.Level >= LogLevel.Error);
		using var Context = Store.Connect();
		Assert.Equal(["p1", "p2"], (await Context.DbSet<GlTransactionPacket>().ToListAsync()).Select(x => x.Id).Order());
		var Lines = (await Context.DbSet<GlActivityPacket>().ToListAsync())
			.Select(x => (x.Final.GlTransaction.Id, x.Final.Kind, x.Final.Amount, x.Final.GlBankAccount.Id)).Order().ToList();
		// p2 is wholly unapplied and not refunded, so only its payment line is written.
		Assert.Equal([
			("p1", GlActivityPacketKinds.Funds, -70m, "b1"),
			("p1", GlActivityPacketKinds.Payment, 100m, "b1"),
			("p1", GlActivityPacketKinds.Reversal, -10m, "b1"),
			("p2", GlActivityPacketKinds.Payment, 50m, "b1")], Lines);
	}
}
