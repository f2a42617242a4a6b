/*
 * Sets the engine's custom phases in order. First comes a locked phase with the four sign-in
 * agents, then a locked phase with the client info agent alone, then one ordinary phase with every
 * reading agent, where the legacy agents sit beside their current counterparts. The phase list is
 * built new each time the override is called. Display names for these agents come from Localizer.
 */
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Seltalio.Agents;

namespace UniversalMigrator.Extract.Seltalio;

/// <summary>
/// The generic arguments tie this engine to its options type and to the Localizer that holds the
/// agents' display names.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose agents read the service
	/// through the default client that these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>(),
			InvokeAgent<UserAuthenticationAgent>(),
			InvokeAgent<BrowserAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<ContactAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<MatterStageAgent>(),
			InvokeAgent<IntakeStageAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<IntakeAgent>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<MatterTeamMemberAgent>(),
			InvokeAgent<DamageAgent>(),
			InvokeAgent<NoteCategoryAgent>(),
			InvokeAgent<NoteAgent>(),
			InvokeAgent<DeprecatedActivityTemplateAgent>(),
			InvokeAgent<DeprecatedExpenseActivityTemplateAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<DeprecatedInvoiceAgent>(),
			InvokeAgent<TimeActivityAgent>(),
			InvokeAgent<DeprecatedTimeActivityAgent>(),
			InvokeAgent<ExpenseActivityAgent>(),
			InvokeAgent<DeprecatedExpenseActivityAgent>(),
			InvokeAgent<FinancialAccountAgent>(),
			InvokeAgent<TransactionAgent>(),
			InvokeAgent<DocRioDocumentCategoryAgent>(),
			InvokeAgent<DocumentFolderAssignmentAgent>(),
			InvokeAgent<DocRioDocumentFileAgent>(),
			InvokeAgent<DocRioDocumentFileVersionAgent>(),
			InvokeAgent<ContentVersionAgent>(),
			InvokeAgent<QuestionnaireOutputAgent>()));
}
