/*
 * Schedules a final hearing 21 days from now with the attorney, client, other parent and judge. In
 * the Defer continuation it rolls the attorney's Charisma, with their proficiency in the matter's
 * practice area, against a difficulty set by Input_Favorable. The outcome files an appointment or
 * denial order from the judge, moves ClientSatisfaction up or down by one, and selects OnAppointed
 * or OnDenied.
 */
using UniversalMigrator.Extract.Simulation.AI.Properties;
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI
{
    /// <summary>
    /// Guardianship: the contested final hearing. A synthesis of judge, attorney, opposing party — and the caseworker's
    /// report, which lowers the threshold.
    /// </summary>
    public class GuardianshipHearingStep : ScenarioStep
    {
        /// <summary>
        /// GuardianshipInvestigationStep sets this through Hand from its caseworker roll. Left
        /// unset it is false, which gives the harder difficulty of 13.
        /// </summary>
        public bool Input_Favorable { get; set; }

        public ScenarioStep OnAppointed { get; set; }
        public ScenarioStep OnDenied { get; set; }

        public override ScenarioStepResult Invoke(Matter matter)
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            var other = matter.RoleAssignments[ContactRoles.Other_Parent];
            var judge = matter.Assign(ContactRoles.Judge);

            var hearing = matter.Schedule(GuardianshipHearingStepResource.final_hearing_subject, 10, [attorney, matter.Client, other, judge], OptionalPeople(matter), matter.Firm.Clock.Now.AddDays(21));

            return Defer(matter, hearing, () =>
            {
                // The attorney's skill is key: easy after a favorable report, hard otherwise.
                var subject = matter.RoleAssignments[StaffRoles.Attorney];
                var difficulty = Input_Favorable ? 8 : 13;
                var granted = matter.Firm.Dice.Check(subject.Charisma, difficulty, subject.Proficiency(matter.PracticeArea));

                matter.AddDocument(Folders.Orders, DocumentCategories.Order, granted ? GuardianshipHearingStepResource.appointment_order_title : GuardianshipHearingStepResource.denial_order_title, judge, hearing);
                if (granted)
                    matter.ClientSatisfaction++;
                else
                    matter.ClientSatisfaction--;

                return At(granted ? OnAppointed : OnDenied, hearing.TillDate);
            });
        }
    }
}
