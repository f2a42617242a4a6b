/*
 * Defines the FenviRex migration engine, whose only customization is the list of agent phases it
 * returns; the output names come from the Localizer type argument.
 */
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.FenviRex.Agents;

namespace UniversalMigrator.Extract.FenviRex;

/// <summary>
/// The first locked phase lists four sign-in agents, from API client through browser
/// authentication. The extraction phase lists custom field groups, definitions and presets ahead of
/// the contacts and values that use them. It puts matters ahead of their participants, notes,
/// documents, custom objects, time, expenses and invoices. Contact custom field values and related
/// contacts come from their own agents listed after ContactAgent.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose agents and queries read the
	/// API through the default client that these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<RefreshTokenAuthenticationAgent>(),
			InvokeAgent<UserAuthenticationAgent>(),
			InvokeAgent<BrowserAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<UserCategoryAgent>(),
			InvokeAgent<CustomFieldGroupAgent>(),
			InvokeAgent<ContactCustomFieldDefinitionAgent>(),
			InvokeAgent<ContactCustomFieldPresetAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<ContactCustomFieldValueAgent>(),
			InvokeAgent<ContactRelatedContactAgent>(),
			InvokeAgent<ContactNoteAgent>(),
			InvokeAgent<ContactDocumentFolderAgent>(),
			InvokeAgent<ContactDocumentFileAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<MatterStageAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterParticipantAgent>(),
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<MatterDocumentFolderAgent>(),
			InvokeAgent<MatterDocumentFileAgent>(),
			InvokeAgent<MatterCustomObjectDefinitionAgent>(),
			InvokeAgent<MatterCustomObjectFieldDefinitionAgent>(),
			InvokeAgent<MatterCustomObjectFieldPresetAgent>(),
			InvokeAgent<MatterCustomObjectInstanceAgent>(),
			InvokeAgent<MatterCustomObjectFieldValueAgent>(),
			InvokeAgent<RateClassAgent>(),
			InvokeAgent<TimeActivityAgent>(),
			InvokeAgent<ExpenseActivityAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<CalendarEntryParticipantAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<CommunicationAgent>(),
			InvokeAgent<CommunicationRelatedMatterAgent>(),
			InvokeAgent<CommunicationDocumentFileAgent>(),
			InvokeAgent<TextMessageAgent>()));
}
