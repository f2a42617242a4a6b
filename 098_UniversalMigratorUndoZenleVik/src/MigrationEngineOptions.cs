using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Undo.ZenleVik;

/// <summary>
/// Options of undoing an injection: the sign-ins the first phase accepts, which records may be
/// deleted, how many requests run at once, and one switch per kind of record the agents delete.
/// </summary>
public record MigrationEngineOptions : InjectorEngineOptionsBase
{
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

	public Authorization_AccessTokens Authorization_AccessTokens { get; init; }

	public Authorization_RefreshTokens Authorization_RefreshTokens { get; init; }

	public Authorization_Browser Authorization_Browser { get; init; }

	/// <summary>
	/// The shard the tokens and the browser sign-in belong to.
	/// </summary>
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }

	public Data_Delete Data_Delete { get; init; }

	public Concurrent_Http_Requests Concurrent_Http_Requests { get; init; }

	public Include_PracticeArea Include_PracticeArea { get; init; }

	public Include_CustomFieldDefinition Include_CustomFieldDefinition { get; init; }

	public Include_ContactCategory Include_ContactCategory { get; init; }

	public Include_Contact Include_Contact { get; init; }

	public Include_ContactNote Include_ContactNote { get; init; }

	public Include_Matter Include_Matter { get; init; }

	public Include_MatterStage Include_MatterStage { get; init; }

	public Include_MatterNote Include_MatterNote { get; init; }

	public Include_ArInvoiceAsTimeActivity Include_ArInvoiceAsTimeActivity { get; init; }

	public Include_TimeActivity Include_TimeActivity { get; init; }

	public Include_ExpenseActivity Include_ExpenseActivity { get; init; }

	public Include_FeeActivity Include_FeeActivity { get; init; }

	public Include_CalendarEntry Include_CalendarEntry { get; init; }

	public Include_TaskEntry Include_TaskEntry { get; init; }

	public Include_DocumentFile Include_DocumentFile { get; init; }

	public Include_DocumentFolder Include_DocumentFolder { get; init; }

	/// <summary>
	/// Hands these options to a fresh MigrationEngine; results stream as the caller enumerates them.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(Framework.ILogger Logger, CancellationToken Token)
		=> new MigrationEngine().InvokeAsync(this, Logger, Token);
}
