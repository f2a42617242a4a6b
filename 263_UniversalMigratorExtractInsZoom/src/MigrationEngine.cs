/*
 * Sets up the InsZoom migration engine on the shared engine base, with its own options and
 * localizer types, and gives it one custom phase of agents. The using of the Agents namespace
 * brings in every agent type that phase names.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.InsZoom.Agents;

namespace UniversalMigrator.Extract.InsZoom;

/// <summary>
/// The single override supplies the phase list: CreatePhases wraps one CreatePhase, which receives
/// the agents as InvokeAgent entries in the order written, from StaticDataAgent first to
/// DocumentImageAgent last.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database through its own query and caches, so all run in one
	/// phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<OfficeAgent>(),
			InvokeAgent<FirmSetupAgent>(),
			InvokeAgent<DocumentCategoryAgent>(),
			InvokeAgent<MaritalStatusPresetAgent>(),
			InvokeAgent<ContactPreferredLanguagePresetAgent>(),
			InvokeAgent<ContactReferralSourcePresetAgent>(),
			InvokeAgent<PetitionTypePresetAgent>(),
			InvokeAgent<ReceiptStatusPresetAgent>(),
			InvokeAgent<StudentTypePresetAgent>(),
			InvokeAgent<CompanyAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<IntakeAgent>(),
			InvokeAgent<ContactCustomValueAgent>(),
			InvokeAgent<ContactPreferredLanguageAgent>(),
			InvokeAgent<ContactRelatedContactAgent>(),
			InvokeAgent<ContactRelatedHouseholdAgent>(),
			InvokeAgent<ContactRelatedSponsorAgent>(),
			InvokeAgent<ContactRelatedUserAgent>(),
			InvokeAgent<MatterStageAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterRelatedApplicantAgent>(),
			InvokeAgent<MatterRelatedCompanyAgent>(),
			InvokeAgent<MatterRelatedManagerAgent>(),
			InvokeAgent<MatterTaskEntryAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<NoteItemAgent>(),
			InvokeAgent<CommunicationAgent>(),
			InvokeAgent<CommunicationAccountingAgent>(),
			InvokeAgent<MatterCommunicationAgent>(),
			InvokeAgent<DocumentAgent>(),
			InvokeAgent<DocumentImageAgent>()));
}
