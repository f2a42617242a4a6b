/*
 * Orders this source's extraction into three phases. A locked phase holds the three sign-in agents
 * and a second locked phase holds the client-info agent. The last phase holds users, contact
 * categories, clients and contacts, matters, trust accounts and transactions, calendar and tasks,
 * code templates, activities and invoices.
 */
using UniversalMigrator.Common.TimeSolv.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.TimeSolv.Agents;

namespace UniversalMigrator.Extract.TimeSolv;

/// <summary>
/// The engine for this source, typed on its options and on the Localizer that holds its agents'
/// display names.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in first, then the signed-in user, whose client the queries read through; the
	/// extracting agents share the last phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>(),
			InvokeAgent<BrowserAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<ContactCategory1Agent>(),
			InvokeAgent<ContactCategory2Agent>(),
			InvokeAgent<ClientContactAgent>(),
			InvokeAgent<ContactContactAgent>(),
			InvokeAgent<ContactAssociationAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterParticipatingUserAgent>(),
			InvokeAgent<FinancialAccountAgent>(),
			InvokeAgent<FinancialTransactionAgent>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<TaskEntryAssignedToUserAgent>(),
			InvokeAgent<TextSnippetAgent>(),
			InvokeAgent<TimeActivityTemplateAgent>(),
			InvokeAgent<ExpenseActivityTemplateAgent>(),
			InvokeAgent<TimeActivityAgent>(),
			InvokeAgent<ExpenseActivityAgent>(),
			InvokeAgent<InvoiceAgent>()));
}
