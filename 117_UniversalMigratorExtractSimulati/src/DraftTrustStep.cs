/*
 * Drafts the living trust packet. The paralegal drafts the trust instrument and then the pour-over
 * will, and the attorney then drafts the durable power of attorney, each starting no earlier than
 * the previous work's end. A paralegal intelligence check against 8 decides approval; on failure,
 * a revision is scheduled after the power-of-attorney work and added as a new trust version. The
 * trust goes to client review, and on acceptance all three instruments are handed to
 * SigningCeremonyStep before moving on to OnApproved or OnRevised.
 */
using UniversalMigrator.Extract.Simulation.AI;
using UniversalMigrator.Extract.Simulation.Data;
using UniversalMigrator.Extract.Simulation.Situation;
using UniversalMigrator.Extract.Simulation.Storylines;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Draft & review the Living Trust: the trust instrument, its pour-over will, and a durable power of attorney, as one estate-planning packet.
/// </summary>
public class DraftTrustStep : ScenarioStep
{
    public ScenarioStep? OnApproved { get; set; }
    public ScenarioStep? OnRevised { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var successor = matter.Assign(ContactRoles.Successor_Trustee);

        var draftWork = matter.Schedule(Steps.Draft_Trust_Instrument, 25, [paralegal]);
        var assemblyWork = matter.Schedule(Steps.Draft_Pour_Over_Will, 10, [paralegal], notBefore: draftWork.TillDate);
        var powerWork = matter.Schedule(Steps.Draft_Durable_Power_of_Attorney_for_Finances, 8, [attorney], notBefore: assemblyWork.TillDate);

        var trust = matter.AddDocument(Folders.Instruments, DocumentCategories.Estate_Planning_Instrument, Trusts.The_Living_Trust, paralegal, draftWork);
        var pourOver = matter.AddDocument(Folders.Instruments, DocumentCategories.Estate_Planning_Instrument, WrittenPlans.Pour_Over_Will, paralegal, assemblyWork);
        // The power of attorney is tied to assemblyWork, the pour-over will's work, not to
        // powerWork.
        var power = matter.AddDocument(Folders.Instruments, DocumentCategories.Estate_Planning_Instrument, WrittenPlans.Durable_Power_of_Attorney, paralegal, assemblyWork);
        var approved = matter.Firm.Dice.Check(paralegal.Intelligence, 8);
        if (!approved)
        {
            // Reassigning powerWork moves the client review's start to the end of the revision, so
            // a failed check delays the review by that work.
            powerWork = matter.Schedule(Steps.Revise_Trust_Instrument, 6, [paralegal], notBefore: powerWork.TillDate);
            trust.AddVersion(Documents.Estate_planning_instrument_fully_drafted_and_ready_for_signature, paralegal, powerWork);
        }

        return ClientReview.Of(matter, trust, paralegal, powerWork.TillDate, accepted =>
        {
            Hand<SigningCeremonyStep>(step => step.Input_Instruments = [trust, pourOver, power], OnApproved, OnRevised);
            return ScenarioStep.At(approved ? OnApproved : OnRevised, accepted.TillDate);
        });
    }
}
