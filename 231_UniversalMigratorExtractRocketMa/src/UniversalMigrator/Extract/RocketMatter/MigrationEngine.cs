/*
 * Builds the RocketMatter extraction as three phases handed to CreatePhases in this order. The
 * first is a phase made by CreateLockedPhase with the two authentication agents. The second is a
 * locked phase holding ApiClientInfoAgent alone. The last is one CreatePhase phase with the
 * seventeen extracting agents, from UserAgent to TrustAccountAgent.
 */
using UniversalMigrator.Common.RocketMatter.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.RocketMatter.Agents;

namespace UniversalMigrator.Extract.RocketMatter;

/// <summary>
/// This class only supplies the custom phases; the rest of the engine comes from
/// MigrationEngineBase, bound here to MigrationEngineOptions and Localizer.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in first, then the signed-in user, whose client the caches read through; the extracting
	/// agents share the last phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<BrowserAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<TagAgent>(),
			InvokeAgent<ContactCustomFieldDefinitionAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<ContactCustomFieldValueAgent>(),
			InvokeAgent<ContactTrustAccountBalanceAgent>(),
			InvokeAgent<MatterCustomFieldDefinitionAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterCustomFieldValueAgent>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<CommunicationAgent>(),
			InvokeAgent<DocumentContentAgent>(),
			InvokeAgent<ActivityAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<TrustAccountAgent>()));
}
