/*
 * Runs a prior-art search and a client review, then routes to OnClear, OnNarrowed or OnAbandoned.
 * Attempts counts how many times the search has been narrowed on this step instance; it changes
 * the attorney's threshold and enables abandonment.
 */
#pragma warning disable CS8618, CS0414

namespace UniversalMigrator.Extract.Simulation.AI
{
    public class PriorArtSearchStep : ScenarioStep
    {
        public int Attempts { get; set; }

        public ScenarioStep OnClear { get; set; }
        public ScenarioStep OnNarrowed { get; set; }
        public ScenarioStep OnAbandoned { get; set; }

        public override ScenarioStepResult Invoke(Matter matter)
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];

            var sweep = matter.Schedule(d.jw.ehf(), 16, [paralegal]);
            matter.AddDocument(Folders.Work_Product, DocumentCategories.Report,
                               d.jw.ehg(), paralegal, sweep);
            var review = matter.Schedule(d.jw.ehh(), 5, [attorney, matter.Client],
                                          notBefore: sweep.TillDate);
            return Defer(matter, review, () =>
            {
                var lawyer = matter.RoleAssignments[StaffRoles.Attorney];

                // The threshold is 12 − 4 × Attempts, giving 12, then 8, then 4, then 0. A passing
                // check goes straight to OnClear at the end of the review.
                if (matter.Firm.Dice.Check(lawyer.Intelligence, 12 - 4 * Attempts, lawyer.Proficiency(matter.PracticeArea)))
                    return At(OnClear, review.TillDate);

                // Abandonment is possible only from the second attempt on, and only when the
                // client's Wisdom check against 8 fails. On the first attempt, a failed attorney
                // check always leads to narrowing.
                if (Attempts >= 1
                    && !matter.Firm.Dice.Check(matter.Client.Wisdom, 8))
                {
                    var decision = matter.Schedule(d.jw.eyz(), 2, [lawyer], notBefore: review.TillDate);
                    matter.ClientSatisfaction--;
                    return At(OnAbandoned, decision.TillDate);
                }

                var designs = matter.Schedule(d.jw.eza(), 8, [lawyer], notBefore: review.TillDate);
                matter.AddDocument(Folders.Work_Product, DocumentCategories.Memorandum,
                                   d.jw.ezb(), lawyer, designs);
                // Attempts is incremented before handing off, so a later Invoke of this instance
                // sees the new count.
                Attempts++;
                return At(OnNarrowed, designs.TillDate);
            });
        }
    }
}
