/*
 * Supplies the extract engine's own phase list to the shared engine base, in a fixed order. The
 * three authentication agents run in one locked phase and the client info agent in a second locked
 * phase. A single phase then runs the data agents, from field definitions, users and tags through
 * contacts, matters, timeline entries and document files.
 */
using System.Collections.Generic;
using UniversalMigrator.Common.ClioGrow.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.ClioGrow.Agents;

namespace UniversalMigrator.Extract.ClioGrow;

/// <summary>
/// Only the phase list is overridden here; the options and localizer types are bound through the
/// base class's generic arguments.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose queries read the service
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
			InvokeAgent<StaticCustomFieldDefinitionAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<TagAgent>(),
			InvokeAgent<ContactCategoryAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<MatterStageAgent>(),
			InvokeAgent<CustomFieldDefinitionAgent>(),
			InvokeAgent<CustomFieldPicklistOptionAgent_ReferralSource>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<ContactTimelineEntryAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterTimelineEntryAgent>(),
			InvokeAgent<IntakeDocumentFileAgent>(),
			InvokeAgent<SignableDocumentFileAgent>(),
			InvokeAgent<MatterDocumentFileAgent>()));
}
