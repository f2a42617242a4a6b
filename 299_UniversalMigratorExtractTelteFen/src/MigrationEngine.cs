/*
 * Configures the TelteFen extraction engine by deriving from MigrationEngineBase with
 * MigrationEngineOptions and the Localizer defined alongside it, and supplies the custom phases
 * the base class requests. GetCustomMigrationEnginePhases builds a single phase containing
 * sixty-three agent invocations, each created by InvokeAgent for one agent type. Adding an agent
 * means adding its type to that list, because an agent type not listed there is not part of the
 * phases returned here.
 */
using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.TelteFen.Agents;

namespace UniversalMigrator.Extract.TelteFen;

/// <summary>
/// The Localizer type argument ties this engine to that friendly-name map, where UserAgent is the
/// only agent type given a readable name; every other agent type invoked below has no entry there.
/// </summary>
class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    /// <summary>
    /// Passes CreatePhases a collection with exactly one element, so every custom agent listed here
    /// belongs to the same phase rather than being split across separate phases. Inside that phase
    /// the invocations appear in a fixed order that ends with StaticDataAgent, with
    /// PracticeArea2Agent listed before PracticeArea1Agent. Whether this order controls when each
    /// agent runs is decided by CreatePhase and the base engine, not by this method. It only builds
    /// the list and does not run any agent itself.
    /// </summary>
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
    [
        CreatePhase(
            [
                InvokeAgent<ActivityTemplateAgent>(),
                InvokeAgent<CalendarEntryAgent>(),
                InvokeAgent<CommunicationEmailAgent>(),
                InvokeAgent<CommunicationSmsAgent>(),
                InvokeAgent<CompanyAgent>(),
                InvokeAgent<ContactCategoryAgent>(),
                InvokeAgent<ContactEmailUrlAgent>(),
                InvokeAgent<ContactMatterNoteAgent>(),
                InvokeAgent<ContactPhoneNumberAgent>(),
                InvokeAgent<ContactPostalAgent>(),
                InvokeAgent<DocumentAgent>(),
                InvokeAgent<DocumentCategoryAgent>(),
                InvokeAgent<ExpenseActivityAgent>(),
                InvokeAgent<ExpenseActivityTemplateAgent>(),
                InvokeAgent<IncidentAgent>(),
                InvokeAgent<MatterAgent>(),
                InvokeAgent<MatterNoteAgent>(),
                InvokeAgent<MatterParticipatingUserAgent>(),
                InvokeAgent<MatterPoliceReportAgent>(),
                InvokeAgent<MatterRelatedAttorneyAgent>(),
                InvokeAgent<MatterRelatedCaseContactOtherAgent>(),
                InvokeAgent<MatterRelatedCaseStaffAgent>(),
                InvokeAgent<MatterRelatedCoCounselAgent>(),
                InvokeAgent<MatterRelatedContactAgent>(),
                InvokeAgent<MatterRelatedContactOtherAgent>(),
                InvokeAgent<MatterRelatedCourtAgent>(),
                InvokeAgent<MatterRelatedDeceasedDefendantAgent>(),
                InvokeAgent<MatterRelatedDefendantAgent>(),
                InvokeAgent<MatterRelatedDispursementAgent>(),
                InvokeAgent<MatterRelatedDistributeeAgent>(),
                InvokeAgent<MatterRelatedDoctorAgent>(),
                InvokeAgent<MatterRelatedExpertContactAgent>(),
                InvokeAgent<MatterRelatedHospitalAgent>(),
                InvokeAgent<MatterRelatedInsuranceCompanyAgent>(),
                InvokeAgent<MatterRelatedLienorAgent>(),
                InvokeAgent<MatterRelatedOtherProviderAgent>(),
                InvokeAgent<MatterRelatedOtherReferralAgent>(),
                InvokeAgent<MatterRelatedPaidAdvertAgent>(),
                InvokeAgent<MatterRelatedPlaintiffAgent>(),
                InvokeAgent<MatterRelatedPlaintiffAttorneyAgent>(),
                InvokeAgent<MatterRelatedPlaintiffDeadAgent>(),
                InvokeAgent<MatterRelatedPlaintiffOtherAgent>(),
                InvokeAgent<MatterRelatedWitnessAgent>(),
                InvokeAgent<MatterStageAgent>(),
                InvokeAgent<NoteCategoryAgent>(),
                InvokeAgent<OfficeAgent>(),
                InvokeAgent<PersonAgent>(),
                InvokeAgent<PracticeArea2Agent>(),
                InvokeAgent<PracticeArea1Agent>(),
                InvokeAgent<PracticeArea3Agent>(),
                InvokeAgent<PresetStateAgent>(),
                InvokeAgent<PresetVehicleBodyTypeAgent>(),
                InvokeAgent<PresetVehicleMakeAgent>(),
                InvokeAgent<PresetVehicleModelAgent>(),
                InvokeAgent<StatuteOfLimitationAgent>(),
                InvokeAgent<TaskEntryCriticalAgent>(),
                InvokeAgent<TaskEntryCriticalCategoryAgent>(),
                InvokeAgent<TaskEntryStandardAgent>(),
                InvokeAgent<TaskEntryStandardCategoryAgent>(),
                InvokeAgent<TimeActivityAgent>(),
                InvokeAgent<UserAgent>(),
                InvokeAgent<VehicleAgent>(),
                InvokeAgent<StaticDataAgent>()
            ]
        )
    ]);
}
