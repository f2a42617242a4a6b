using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.Seltalio;

/// <summary>
/// Options of one load run: how to sign in (a ready client, access tokens with their shard and
/// instance, user credentials or the browser), whether records are inserted and updated, which
/// kinds of record are loaded, and the switches of the debug and the dangerous agents that run
/// last.
/// </summary>
public record MigrationEngineOptions : InjectorEngineOptionsBase
{
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }
	public Authorization_AccessTokens<ApiClientBaseToken> Authorization_AccessTokens { get; init; }
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }
	public Authorization_Scope<ApiClientBaseUris> Authorization_Scope { get; init; }
	public Authorization_Users Authorization_Users { get; init; }
	public Authorization_Browser Authorization_Browser { get; init; }

	public Data_Insert Data_Insert { get; init; }
	public Data_Update Data_Update { get; init; }

	public Include_User Include_User { get; init; }
	public Include_PracticeArea Include_PracticeArea { get; init; }
	public Include_NoteCategory Include_NoteCategory { get; init; }
	public Include_CustomFieldDefinition Include_CustomFieldDefinition { get; init; }
	public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; }
	public Include_Contact Include_Contact { get; init; }
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }
	public Include_ContactNote Include_ContactNote { get; init; }
	public Include_Matter Include_Matter { get; init; }
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }
	public Include_MatterNote Include_MatterNote { get; init; }
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }
	public Include_CalendarEntry Include_CalendarEntry { get; init; }
	public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; }
	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }
	public Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { get; init; }
	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }
	public Include_Communication Include_Communication { get; init; }
	public Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { get; init; }
	public Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { get; init; }
	public Include_TaskEntry Include_TaskEntry { get; init; }
	public Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { get; init; }
	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }
	public Include_ArInvoice Include_ArInvoice { get; init; }
	public Include_TimeActivity Include_TimeActivity { get; init; }
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; }

	/// <summary>
	/// Describes every table of the service in the log before the load.
	/// </summary>
	public bool Debug_Describe_All_Types { get; init; }

	/// <summary>
	/// Sets the status of the loaded users (ForceEnable: also for users the service has already
	/// activated), and freezes the loaded communications, after everything else is loaded.
	/// </summary>
	public bool Dangerous_Users_SetStatus { get; init; }
	public bool Dangerous_Users_SetStatus_ForceEnable { get; init; }
	public bool Dangerous_Communications_Freeze { get; init; }

	/// <summary>
	/// Each call builds a fresh engine and hands it this record, so runs share no engine state.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
