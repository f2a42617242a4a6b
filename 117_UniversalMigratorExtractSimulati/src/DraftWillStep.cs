/*
 * Drafts the basic estate-planning packet. The paralegal drafts the will and then the power of
 * attorney and advance directive, and the attorney then reviews completeness, each after the
 * previous work ends. A paralegal intelligence check against 7 decides approval; a failure adds a
 * revision after the review and records a new will version. On client acceptance the three
 * instruments are handed to SigningCeremonyStep, and the flow moves to OnApproved or OnRevised at
 * the acceptance date.
 */
using UniversalMigrator.Extract.Simulation.AI;
using UniversalMigrator.Extract.Simulation.Data;
using UniversalMigrator.Extract.Simulation.Situation;
using UniversalMigrator.Extract.Simulation.Storylines;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Draft & review the Basic Estate-Planning Packet: a simple will, durable power of attorney and advance directive, as one packet, with the nominated executor
/// assigned.
/// </summary>
public class DraftWillStep : ScenarioStep
{
    public ScenarioStep? OnApproved { get; set; }
    public ScenarioStep? OnRevised { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var executor = matter.Assign(ContactRoles.Executor);

        var draftWork = matter.Schedule(Steps.Draft_Basic_Will, 15, [paralegal]);
        var assemblyWork = matter.Schedule(Steps.Draft_Durable_Power_of_Attorney_for_Finances_and_Health_Care_Direction, 10, [paralegal], notBefore: draftWork.TillDate);
        var reviewWork = matter.Schedule(Steps.Attorney_Review_of_Will_Drafting_Completeness, 5, [attorney], notBefore: assemblyWork.TillDate);

        var will = matter.AddDocument(Folders.Instruments, DocumentCategories.Estate_Planning_Instrument, WrittenPlans.Basic_Estate_Plan_Will, paralegal, draftWork);
        var power = matter.AddDocument(Folders.Instruments, DocumentCategories.Estate_Planning_Instrument, WrittenPlans.Durable_Power_of_Attorney, paralegal, assemblyWork);
        var directive = matter.AddDocument(Folders.Instruments, DocumentCategories.Estate_Planning_Instrument, WrittenPlans.Advance_Directive, paralegal, assemblyWork);
        var approved = matter.Firm.Dice.Check(paralegal.Intelligence, 7);
        if (!approved)
        {
            // The revision replaces reviewWork, so the client review starts when the revision ends
            // rather than when the attorney's review does.
            reviewWork = matter.Schedule(Steps.Revise_Estate_Planning_Packet, 5, [paralegal], notBefore: reviewWork.TillDate);
            will.AddVersion(Documents.Estate_planning_instrument_fully_drafted_and_ready_for_signature, paralegal, reviewWork);
        }

        return ClientReview.Of(matter, will, paralegal, reviewWork.TillDate, accepted =>
        {
            Hand<SigningCeremonyStep>(step => step.Input_Instruments = [will, power, directive], OnApproved, OnRevised);
            // The route follows the earlier check, not the client review: a failed check leads to
            // OnRevised even after acceptance.
            return ScenarioStep.At(approved ? OnApproved : OnRevised, accepted.TillDate);
        });
    }
}
