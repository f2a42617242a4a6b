/*
 * Runs one round of patent examination of the application set by PatentApplicationStep through
 * Hand, ending in OnAllowed or, after a response the client accepts, in OnOfficeAction. Unlike
 * OfficeFenviRex, the attorney rather than the paralegal drafts and amends, and the waits and task
 * sizes are longer. Attempts is kept on the step object and rises by one for each accepted
 * response.
 */
#pragma warning disable CS8618, CS0414

namespace UniversalMigrator.Extract.Simulation.AI
{
    public class PatentOfficeFenviRex : ScenarioStep
    {
        public DocumentFile Input_Application { get; set; }
        public int Attempts { get; set; }

        public ScenarioStep OnAllowed { get; set; }
        public ScenarioStep OnOfficeAction { get; set; }

        public override ScenarioStepResult Invoke(Matter matter)
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            var examiner = matter.Assign(ContactRoles.Patent_Examiner);

            // The first examination cannot begin before 270 days from now; later rounds wait 120
            // days.
            var deadline = matter.Firm.Clock.Now.AddDays(Attempts == 0 ? 270 : 120);
            var examination = matter.Schedule(d.jw.ehk(), 12, [examiner],
                                               notBefore: deadline);
            return Defer(matter, examination, () =>
            {
                var lawyer = matter.RoleAssignments[StaffRoles.Attorney];

                // The threshold is 12 − 3 × Attempts: 12 on the first round, 9 on the second and 6
                // on the third, reaching 0 at Attempts 4.
                if (matter.Firm.Dice.Check(lawyer.Intelligence, 12 - 3 * Attempts,
                                           lawyer.Proficiency(matter.PracticeArea)))
                {
                    matter.AddDocument(Folders.Correspondence, DocumentCategories.Notice,
                                       d.jw.eyt(), examiner, examination);
                    return At(OnAllowed, examination.TillDate);
                }

                var round = Attempts + 1;
                matter.AddDocument(Folders.Correspondence, DocumentCategories.Administration,
                                   $"{d.jw.eyu()}{round}", examiner, examination);
                var response = matter.Schedule($"{d.jw.eze()}{round}", 16, [lawyer],
                                                notBefore: examination.TillDate);
                var remarks = matter.AddDocument(Folders.Correspondence, DocumentCategories.Administration,
                                                 $"{d.jw.eyw()}{round}", lawyer, response);
                return ClientReview.Of(matter, remarks, lawyer, response.TillDate, accepted =>
                {
                    var amendment = matter.Schedule($"{d.jw.ezf()}{round}", 3, [lawyer],
                                                     notBefore: accepted.TillDate);
                    // The amendment is added as a version of the same application document, with
                    // the round number in its name.
                    Input_Application.AddVersion($"{d.jw.eyy()}{round}", lawyer, amendment);
                    Attempts = round;
                    return At(OnOfficeAction, amendment.TillDate);
                });
            });
        }
    }
}
