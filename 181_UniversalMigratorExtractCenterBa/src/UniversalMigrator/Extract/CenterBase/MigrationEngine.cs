/*
 * Declares the phase plan of the CenterBase extractor: each InvokeAgent names one agent type,
 * CreatePhase and CreateLockedPhase group those agents, and CreatePhases joins the groups in the
 * order listed for the base engine to run.
 */
using UniversalMigrator.Common.CenterBase.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.CenterBase.Agents;

namespace UniversalMigrator.Extract.CenterBase;

/// <summary>
/// The type arguments tell the base engine to take MigrationEngineOptions as its settings and
/// Localizer for the agents' display names; the phase list below is the only member this class
/// adds.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose agents read the API through
	/// the default client these phases resolve and the definition caches built on it.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>(),
			InvokeAgent<UserAuthenticationAgent>(),
			InvokeAgent<BotClickerAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<UnmappedEntityAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<UserContactAgent>(),
			InvokeAgent<CustomFieldDefinitionAgent_Contact>(),
			InvokeAgent<CustomFieldDefinitionAgent_Matter>(),
			InvokeAgent<CustomFieldDefinitionAgent_PotentialNewClient>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<MatterStageAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<PotentialNewClientAgent>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<NoteAgent>(),
			InvokeAgent<ActivityTagAgent>(),
			InvokeAgent<ActivityAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<DocumentFileAgent>(),
			InvokeAgent<AttachmentDocumentFileAgent>(),
			InvokeAgent<CommunicationAgent>(),
			InvokeAgent<EventEntryAgent>()));
}
