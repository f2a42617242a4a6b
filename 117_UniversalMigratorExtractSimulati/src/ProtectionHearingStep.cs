/*
 * Prepares and holds a preliminary protection hearing, then decides its outcome inside the
 * callback given to Defer. A Charisma check by the attorney chooses between an entered order and a
 * denial; the target is 10 plus opposing counsel's modifier. Either way, an order document from
 * the judge is recorded and client satisfaction moves by one.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The preliminary hearing, two weeks after preparation. The attorney's showing against the
/// respondent's counsel decides whether a protection order is entered or denied.
/// </summary>
public class ProtectionHearingStep : ScenarioStep
{
    public ScenarioStep? OnEntered { get; set; }
    public ScenarioStep? OnDenied { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var respondent = matter.RoleAssignments[ContactRoles.Respondent];
        var judge = matter.Assign(ContactRoles.Judge);
        var counsel = matter.Assign(ContactRoles.Opposing_Counsel);

        var prep = matter.Schedule(
            "The attorney reviews the service return, the ex-parte record, and the police and criminal history, and prepares the petitioner for testimony",
            tenths: 6,
            required: [attorney]);

        // The hearing starts no earlier than 14 days after preparation ends, and all five named
        // people are required.
        var hearing = matter.Schedule(
            "Preliminary protection order hearing: the attorney calls the petitioner and witnesses, respondent's counsel cross-examines, and the court considers any prior police or criminal record, then rules",
            tenths: 10,
            required: [attorney, matter.Client, respondent, counsel, judge],
            optional: OptionalPeople(matter),
            notBefore: prep.TillDate.AddDays(14));

        return Defer(matter, hearing, () =>
        {
            var att = matter.RoleAssignments[StaffRoles.Attorney];

            // With a counsel modifier of -1 the target is 9. The attorney's proficiency in the
            // matter's practice area is also passed to the check.
            bool entered = matter.Firm.Dice.Check(att.Charisma,
                10 + matter.Firm.Dice.Modifier(counsel.Charisma), att.Proficiency(matter.PracticeArea));

            matter.AddDocument(Folders.Orders, DocumentCategories.Order,
                entered
                    ? "Preliminary Protection Order (After Hearing)"
                    : "Motion Denied; Hearing Not Granted At This Time",
                judge, hearing);

            if (entered)
                matter.ClientSatisfaction++;
            else
                matter.ClientSatisfaction--;

            // Both outcomes continue at the hearing's end time.
            return At(entered ? OnEntered : OnDenied, hearing.TillDate);
        });
    }
}
