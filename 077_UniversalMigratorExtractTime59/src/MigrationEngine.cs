/*
 * Defines the engine's custom phases: a locked phase that signs in, a locked phase that reads
 * client info, and then one phase holding the extraction agents, from users and contacts through
 * invoices, payments and trust balances.
 */
using UniversalMigrator.Common.Time59.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Time59.Agents;

namespace UniversalMigrator.Extract.Time59;

/// <summary>
/// The sign-in phase is listed first, ahead of client info and extraction, because the later phases
/// rely on the client these sign-in agents set up.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose agents read the exports
	/// through the default client that these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<SessionTokenAuthenticationAgent>(),
			InvokeAgent<BotClickerAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<TextSnippetAgent>(),
			InvokeAgent<ContactCategoryAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<ContactNoteAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<TimeActivityAgent>(),
			InvokeAgent<ExpenseActivityTemplateAgent>(),
			InvokeAgent<ExpenseActivityAgent>(),
			InvokeAgent<FeeActivityAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<InvoicePaymentAgent>(),
			InvokeAgent<InvoicePaymentAllocationAgent>(),
			InvokeAgent<ContactTrustAccountBalanceAgent>()));
}
