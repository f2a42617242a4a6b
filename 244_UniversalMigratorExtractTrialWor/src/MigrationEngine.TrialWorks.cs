/*
 * Defines the TrialWorks extraction engine by deriving from the shared migration engine base and
 * supplying its custom phases. The only member builds one phase that lists every extraction agent
 * to invoke, by type. The agents' types cover activities, communications, contacts, custom fields,
 * postal addresses, document categories and files, docket events, matters, notes, offices,
 * practice areas, users and static data.
 */
using UniversalMigrator.Extract.TrialWorks.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.TrialWorks;

#nullable disable
namespace UniversalMigrator.Extract.TrialWorks;

/// <summary>
/// Fixes the base engine's generic arguments to this extractor's options type and Localizer.
/// Everything else the engine does comes from the base class, not from this class.
/// </summary>
class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// CreatePhase wraps the listed InvokeAgent entries into a single phase, and CreatePhases turns
	/// that one phase into the sequence this override returns. Each agent is named only by its type
	/// argument, so adding an extractor means adding one line to this list. StaticDataAgent appears
	/// in the list twice, once in the middle and once at the end.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
		=> CreatePhases([
			CreatePhase([
				InvokeAgent<ActivityAgent_Expense>(),
				InvokeAgent<ActivityAgent_Time>(),

				InvokeAgent<CommunicationAgent_Mail>(),
				InvokeAgent<CommunicationParticipatingEmailAgent_MailAddress>(),

				InvokeAgent<ContactAgent_AdverseParty>(),
				InvokeAgent<ContactAgent_Contacts>(),
				InvokeAgent<ContactAgent_OtherAtty>(),

				InvokeAgent<ContactCategoryAgent_AdverseParty>(),
				InvokeAgent<ContactCategoryAgent_Contacts>(),

				InvokeAgent<StaticDataAgent>(),
				InvokeAgent<CustomFieldValueAgent_Contact_Client>(),
				InvokeAgent<ContactPostalAddressAgent_ContactAddress>(),

				InvokeAgent<DocumentCategoryAgent_DocCategories>(),
				InvokeAgent<DocumentFileAgent_Ancillary>(),
				InvokeAgent<DocumentFileAgent_Appeals>(),
				InvokeAgent<DocumentFileAgent_ContactDocuments>(),
				InvokeAgent<DocumentFileAgent_Correspondence>(),
				InvokeAgent<DocumentFileAgent_Damages>(),
				InvokeAgent<DocumentFileAgent_DemandSubTable>(),
				InvokeAgent<DocumentFileAgent_Depo>(),
				InvokeAgent<DocumentFileAgent_Discovery>(),
				InvokeAgent<DocumentFileAgent_DiscTable>(),
				InvokeAgent<DocumentFileAgent_Expense>(),
				InvokeAgent<DocumentFileAgent_Hearings>(),
				InvokeAgent<DocumentFileAgent_Insurance>(),
				InvokeAgent<DocumentFileAgent_Intake>(),
				InvokeAgent<DocumentFileAgent_Liens>(),
				InvokeAgent<DocumentFileAgent_Mail>(),
				InvokeAgent<DocumentFileAgent_Medical>(),
				InvokeAgent<DocumentFileAgent_Memo>(),
				InvokeAgent<DocumentFileAgent_Pleadings>(),
				InvokeAgent<DocumentFileAgent_Research>(),
				InvokeAgent<DocumentFileAgent_Subpoena>(),
				InvokeAgent<DocumentFileAgent_TrialMaterial>(),
				InvokeAgent<DocumentFileAgent_WitnessInterview>(),
				InvokeAgent<EventEntryAgent_Docket>(),

				InvokeAgent<MatterAgent_CaseTable>(),
				InvokeAgent<MatterAgent_Intake>(),
				InvokeAgent<MatterCustomFieldValueAgent_CaseMarketing>(),
				InvokeAgent<MatterCustomFieldValueAgent_Sol>(),
				InvokeAgent<MatterCustomFieldValueAgent_Style>(),
				InvokeAgent<MatterStageAgent_CaseStatusTypes>(),
				InvokeAgent<MatterNoteAgent_Note>(),
				InvokeAgent<MatterParticipatingContactAgent_CaseContact>(),
				InvokeAgent<MatterParticipatingContactAgent_ContactType>(),

				InvokeAgent<OfficeAgent>(),
				InvokeAgent<PracticeAreaAgent_CaseType>(),
				InvokeAgent<UserAgent_UserNameTable>(),

				InvokeAgent<StaticDataAgent>(),
			]),
		]);
}
