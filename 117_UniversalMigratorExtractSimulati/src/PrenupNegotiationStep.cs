/*
 * Runs rounds of negotiation on an agreement that must already be in Input_Agreement, which the
 * drafting step sets through Hand. Each round records opposing counsel's markup, then a Charisma
 * check by the attorney decides the outcome. Success adds the final version, hands the agreement
 * to the signing step and continues at OnAgreed. A first failure adds a revision, sets Attempts to
 * 1 and reschedules this same instance. A later failure lowers client satisfaction and goes to
 * OnImpasse.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// One round of markup from the other side's counsel. If the attorney carries the round, a clean
/// final draft goes on to signing; after a first failed round the firm revises and tries again;
/// a second failed round ends in an impasse and costs client satisfaction.
/// </summary>
public class PrenupNegotiationStep : ScenarioStep
{
    public DocumentFile? Input_Agreement { get; set; }

    /// <summary>How many rounds have already been exchanged.</summary>
    public int Attempts { get; set; }

    public ScenarioStep? OnAgreed { get; set; }
    public ScenarioStep? OnImpasse { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var spouse = matter.RoleAssignments[ContactRoles.Prospective_Spouse];
        var theirCounsel = matter.Assign(ContactRoles.Opposing_Counsel);

        var comments = matter.Schedule(
            "Their counsel returns markup of the draft, revising provisions, and proposes a counter-schedule of terms",
            tenths: 8,
            required: [spouse, theirCounsel]);

        // Runs on every round, so a repeated round adds another version labelled 03. Because of
        // the !, a missing agreement throws here.
        Input_Agreement!.AddVersion("03", theirCounsel, comments);

        return Defer(matter, comments, () =>
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            // The target drops by 4 after the first failure. With a counsel modifier of +2, it is
            // 12 in the first round and 8 in the second.
            var difficulty = 10 - 4 * Attempts + matter.Firm.Dice.Modifier(theirCounsel.Charisma);

            if (matter.Firm.Dice.Check(attorney.Charisma, difficulty, attorney.Proficiency(matter.PracticeArea)))
            {
                var final = matter.Schedule(
                    "The paralegal applies their markups and produces the clean final draft, diffed so the client can see exactly what changed",
                    tenths: 6,
                    required: [attorney],
                    notBefore: comments.TillDate);

                Input_Agreement.AddVersion("04", attorney, final);

                Hand<PrenupSigningStep>(step => step.Input_Agreement = Input_Agreement, OnAgreed);

                return At(OnAgreed, final.TillDate);
            }

            if (Attempts == 0)
            {
                var revision = matter.Schedule(
                    "The paralegal planned, drafted, and redrafted a counter-proposal with the client's updated instructions, and resends the marked version through the secure portal",
                    tenths: 5,
                    required: [attorney],
                    notBefore: comments.TillDate);

                Input_Agreement.AddVersion("03b", attorney, revision);

                // Attempts lives on the step instance, so the rerun below sees 1 and uses the
                // easier target. A second failure falls through to the impasse.
                Attempts = 1;

                return At(this, revision.TillDate);
            }

            var blow = matter.Schedule(
                "Still not closed, after two full rounds. The paralegal tells the client their terms are not defensible and not going to be signed, and that we are closing the file",
                tenths: 3,
                required: [attorney, matter.Client],
                notBefore: comments.TillDate);

            matter.ClientSatisfaction--;

            return At(OnImpasse, blow.TillDate);
        });
    }
}
