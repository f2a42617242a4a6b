/*
 * Drafts the prenuptial agreement for a matter: research, then a first build by the paralegal,
 * then a revision if the paralegal fails an Intelligence check, and then the draft goes through
 * ClientReview. The agreement document created here is passed to the negotiation step reached
 * through OnDrafted. That step's Input_Agreement therefore depends on this step running first.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The first draft of the agreement, with a revision pass when the paralegal's draft needs one,
/// followed by client review.
/// </summary>
public class DraftPrenupStep : ScenarioStep
{
    /// <summary>
    /// Next step after an accepted draft. It receives the agreement through Hand and resumes at the
    /// end of the distribution appointment.
    /// </summary>
    public ScenarioStep? OnDrafted { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];

        var research = matter.Schedule(
            "The implementer pulls the governing exhibits plus comparable agreements from the matter examples ' states research, enforceability, and required items",
            tenths: 20,
            required: [paralegal]);

        // The document is tied to the research appointment and exists before the build is
        // scheduled.
        var agreement = matter.AddDocument(Folders.Agreements, DocumentCategories.Agreement, "Prenuptial Agreement (Draft 1)", paralegal, research);

        var build = matter.Schedule(
            "The paralegal drafts the first version ' populates property schedules, support provisions, waivers, and disclosure elections from the firm's template and the matter's terms",
            tenths: 6,
            required: [paralegal],
            notBefore: research.TillDate);

        // A failed check replaces build with a revision appointment, so client review starts from
        // the revision's end instead of the first build's end.
        if (!matter.Firm.Dice.Check(paralegal.Intelligence))
        {
            build = matter.Schedule("The paralegal revises the draft, reconciling a conflicting property schedule and correcting a misstated disclosure date", tenths: 6, required: [paralegal], notBefore: build.TillDate);

            agreement.AddVersion("02", paralegal, build);
        }

        // The draft goes to client review; an accepted draft is handed on to the negotiation.
        return ClientReview.Of(matter, agreement, paralegal, build.TillDate, accepted =>
        {
            // Stores the agreement in the next PrenupNegotiationStep's Input_Agreement, which that
            // step dereferences with the null-forgiving operator.
            Hand<PrenupNegotiationStep>(step => step.Input_Agreement = agreement, OnDrafted);

            var inHouse = matter.Schedule(
                "The paralegal distributes the draft to the prospective spouse's side, documents the comments, and opens the master negotiation log",
                tenths: 2,
                required: [paralegal],
                notBefore: accepted.TillDate);

            return At(OnDrafted, inHouse.TillDate);
        });
    }
}
