/*
 * Models one round of office examination of a filed application, ending in OnApproved or, after an
 * answer the client accepts, in OnOfficeAction. Attempts lives on the step instance, so each
 * completed round raises it, and a later Invoke of the same instance uses the shorter wait and the
 * changed threshold. Input_Application is set by TrademarkApplicationStep through Hand, and the
 * amendment is added to it as a version.
 */
#pragma warning disable CS8618, CS0414

namespace UniversalMigrator.Extract.Simulation.AI
{
    public class OfficeFenviRex : ScenarioStep
    {
        public DocumentFile Input_Application { get; set; }
        public int Attempts { get; set; }

        public ScenarioStep OnApproved { get; set; }
        public ScenarioStep OnOfficeAction { get; set; }

        public override ScenarioStepResult Invoke(Matter matter)
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
            var examiner = matter.Assign(ContactRoles.Examining_Attorney);

            // The first round waits 180 days from the clock's current time; every later round
            // waits 90.
            var deadline = matter.Firm.Clock.Now.AddDays(Attempts == 0 ? 180 : 90);
            var examination = matter.Schedule(d.jw.ehe(), 10, [examiner],
                                               notBefore: deadline);
            return Defer(matter, examination, () =>
            {
                var lawyer = matter.RoleAssignments[StaffRoles.Attorney];

                // The threshold falls by 3 per round: Attempts 0 gives 12, 1 gives 9 and 2 gives
                // 6.
                if (matter.Firm.Dice.Check(lawyer.Intelligence, 12 - 3 * Attempts, lawyer.Proficiency(matter.PracticeArea)))
                {
                    matter.AddDocument(Folders.Correspondence, DocumentCategories.Notice,
                                       d.jw.eyt(), examiner, examination);
                    return At(OnApproved, examination.TillDate);
                }

                // Document and task names get the round number appended, so round 1 and round 2
                // produce distinct entries.
                var round = Attempts + 1;
                matter.AddDocument(Folders.Correspondence, DocumentCategories.Administration,
                                   $"{d.jw.eyu()}{round}", examiner, examination);
                var response = matter.Schedule($"{d.jw.eyv()}{round}", 12, [paralegal], notBefore: examination.TillDate);
                var remarks = matter.AddDocument(Folders.Correspondence, DocumentCategories.Administration,
                                                 $"{d.jw.eyw()}{round}", paralegal, response);
                return ClientReview.Of(matter, remarks, paralegal, response.TillDate, accepted =>
                {
                    var amendment = matter.Schedule($"{d.jw.eyx()}{round}", 2, [paralegal], notBefore: accepted.TillDate);
                    Input_Application.AddVersion($"{d.jw.eyy()}{round}", paralegal, amendment);
                    // Attempts is updated only here, after the client accepts the answer, so an
                    // approval leaves it unchanged.
                    Attempts = round;
                    return At(OnOfficeAction, amendment.TillDate);
                });
            });
        }
    }
}
