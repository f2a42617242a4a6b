/*
 * Books a consultation between the attorney and the client, files a memorandum against it, and
 * hands Defer a callback that decides the outcome once the consultation is scheduled. The callback
 * tags the client's preparedness, then runs a charisma check, helped by the attorney's proficiency
 * in the practice area. On success it tags the retention fields and has the paralegal draft the
 * engagement agreement, leading to OnRetained. On failure it schedules, tags and files a rejection
 * letter, leading to OnDeclined.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The attorney hears out the inquirer, who either retains the firm, or walks off to someone else.
/// </summary>
public class ConsultationStep : ScenarioStep
{
    public ScenarioStep? OnRetained {get;set;}
    public ScenarioStep? OnDeclined {get;set;}
    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];

        var consultation = matter.Schedule(
            IntakeScenario.Consultation, 10,
            [ attorney, matter.Client ],
            OptionalPeople(matter));

        matter.AddDocument(
            Folders.Work_Product,
            DocumentCategories.Memorandum, "Consultation Memorandum", attorney, consultation);

        return Defer(matter, consultation, () =>
        {
            // The attorney is read again from RoleAssignments when the callback runs, rather than
            // reusing the one captured above.
            var lawyer = matter.RoleAssignments[StaffRoles.Attorney];
            // The name must equal "Pro Bono" exactly to get a courtesy note, and in that case no
            // wisdom roll is made at all.
            var impression = matter.Intake.MatterType.Name == "Pro Bono"
                ? "Courtesy consultation"
                : matter.Firm.Dice.Check(matter.Client.Wisdom, 12)
                    ? "Client came prepared"
                    : "Client came unprepared";
            matter.Tag("Consultation notes", impression, consultation);
            if (matter.Firm.Dice.Check(lawyer.Charisma, 8,
                lawyer.Proficiency(matter.PracticeArea)))
            {
                consultation.WentWell = true;
                matter.Tag(CustomFieldDefinitionPacketNames.Retained_Date, consultation);
                matter.Tag(CustomFieldDefinitionPacketNames.Client_Goals,
                    $"Wants the firm's help with their {matter.Intake.MatterType.Name} matter",
                    consultation);

                // notBefore keeps the drafting from starting until the consultation has ended, and
                // the next step begins when the drafting ends.
                var contract = matter.Schedule(
                    "Draft the engagement agreement", 3, [ paralegal ], notBefore: consultation.TillDate);
                return At(OnRetained, contract.TillDate);
            }

            consultation.WentWell = false;
            var decline = matter.Schedule(
                "Send the client's letter of rejection", 2, [ paralegal ], notBefore: consultation.TillDate);
            // The rejection fields are dated by the letter event, not by the consultation.
            matter.Tag(CustomFieldDefinitionPacketNames.Rejection_Date, decline);
            matter.Tag(CustomFieldDefinitionPacketNames.Rejection_Reason,
                "The firm didn't take the matter", decline);
            matter.Tag(CustomFieldDefinitionPacketNames.Intake_Status, "Matter Declined", decline);
            matter.Tag(CustomFieldDefinitionPacketNames.Intake_Lost_Reason,
                "The firm didn't take the matter", decline);
            matter.AddDocument(
                Folders.Correspondence,
                DocumentCategories.Letter,
                IntakeScenario.Rejection, paralegal, decline);
            return At(OnDeclined, decline.TillDate);
        });
    }
}
