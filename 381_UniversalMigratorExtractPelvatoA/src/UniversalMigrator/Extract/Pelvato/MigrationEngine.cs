/*
 * Arranges this source's extraction as three phases that run in order. A locked phase holds the
 * four sign-in agents, and a second locked phase holds the client-info agent. One open phase then
 * holds every extracting agent, from users, contacts and matters through notes, calendar, tasks,
 * activities, invoices, payments, invoice files, ledger accounts and transactions, and the
 * document tree.
 */
using System.Collections.Generic;
using UniversalMigrator.Common.Pelvato.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Pelvato.Agents;

namespace UniversalMigrator.Extract.Pelvato;

/// <summary>
/// The engine for this source, typed on its options and on its Localizer; the base class receives
/// the source's phases from the override below.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose caches and queries read the
	/// API through the default client that these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<SessionTokenAuthenticationAgent>(),
			InvokeAgent<UserAuthenticationAgent>(),
			InvokeAgent<BotClickerAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<ActivityTagAgent>(),
			InvokeAgent<TimeActivityAgent>(),
			InvokeAgent<ExpenseActivityAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<InvoicePaymentAgent>(),
			InvokeAgent<InvoiceDocumentFileAgent>(),
			InvokeAgent<InvoiceStatementDocumentFileAgent>(),
			InvokeAgent<GlBankAccountAgent>(),
			InvokeAgent<GlActivityTransactionAgent>(),
			InvokeAgent<DocumentTreeAgent>(),
			InvokeAgent<TestCodeAgent>()));
}
