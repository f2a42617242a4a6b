#pragma warning disable CS8618, CS0414

namespace UniversalMigrator.Extract.Simulation.AI
{
    public class CopyrightRegistrationStep : ScenarioStep
    {
        public ScenarioStep OnRegistered { get; set; }
        public ScenarioStep OnRefused { get; set; }
        public ScenarioStep OnDeclined { get; set; }

        public override ScenarioStepResult Invoke(Matter matter)
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
            var examiner = matter.Assign(ContactRoles.Copyright_Examiner);

            var ripening = matter.Schedule(d.jw.eha(), 12, [paralegal]);
            var application = matter.AddDocument(Folders.Pleadings, DocumentCategories.Administration,
                                                 d.jw.ehb(), paralegal, ripening);
            var abstracted = matter.Schedule(d.jw.ehc(), 4, [attorney], notBefore: ripening.TillDate);
            // When the paralegal's Intelligence check against 8 fails, an extra task of size 5
            // follows and a new version of the application is added. abstracted is reassigned so
            // that the client review starts after this extra task instead of the first one.
            if (!matter.Firm.Dice.Check(paralegal.Intelligence, 8))
            {
                abstracted = matter.Schedule(d.jw.ehd(), 5, [paralegal], notBefore: abstracted.TillDate);
                application.AddVersion(d.jw.dnw(), paralegal, abstracted);
            }

            return ClientReview.Of(matter, application, paralegal, abstracted.TillDate,
                accepted =>
                {
                    var registration = matter.Schedule(d.jw.eyk(), 3, [paralegal], notBefore: accepted.TillDate);
                    matter.Charge(registration, d.jw.eyl(), 1, 65);
                    // The examination cannot start until 150 days after the registration task
                    // ends.
                    var examination = matter.Schedule(d.jw.eym(), 8, [examiner],
                                                       notBefore: registration.TillDate.AddDays(150));

                    return Defer(matter, examination, () =>
                    {
                        var lawyer = matter.RoleAssignments[StaffRoles.Attorney];

                        if (matter.Firm.Dice.Check(lawyer.Intelligence, 9, lawyer.Proficiency(matter.PracticeArea)))
                        {
                            matter.AddDocument(Folders.Client_Documents, DocumentCategories.Certificate,
                                               d.jw.eyn(), examiner, examination);
                            matter.Tag(d.jw.dij(), d.jw.eyo(), examination);
                            return At(OnRegistered, examination.TillDate);
                        }

                        matter.AddDocument(Folders.Correspondence, DocumentCategories.Administration,
                                           d.jw.eyp(), examiner, examination);
                        matter.Tag(d.jw.dij(), d.jw.dqo(), examination);
                        // OnDeclined is optional: when it is null, the client's Wisdom check is
                        // skipped and a refusal always ends in the withdrawal path below.
                        if (OnDeclined != null
                            && !matter.Firm.Dice.Check(matter.Client.Wisdom, 12))
                        {
                            var award = matter.Schedule(d.jw.eyq(), 3,
                                            [lawyer, matter.Client], notBefore: examination.TillDate);
                            return At(OnDeclined, award.TillDate);
                        }

                        // This path is reached when OnDeclined is null or the client's Wisdom
                        // check against 12 passes. The withdrawal is recorded as a new version of
                        // the original application.
                        var withdrawal = matter.Schedule(d.jw.eyr(), 3, [paralegal], notBefore: examination.TillDate);
                        application.AddVersion(d.jw.eys(), paralegal, withdrawal);
                        return At(OnRefused, withdrawal.TillDate);
                    });
                });
        }
    }
}
