/*
 * Schedules a call between the receptionist and the client, files an intake sheet against it, and
 * decides the outcome in a callback given to Defer. If the receptionist fails a charisma check,
 * the caller is tagged as lost with rejection fields and the scenario goes to OnCallerLost.
 * Otherwise the intake status becomes conflicts cleared, and a confirmation email carrying the
 * sheet is sent after the call, leading to OnConsultationBooked.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The front door opens: someone calls about a matter and either books a consultation, or is
/// lost to the firm before anyone gets to them.
/// </summary>
public class InquiryCallStep : ScenarioStep
{
    /// <summary>
    /// This constant is public so other code can refer to the sheet by this exact name.
    /// </summary>
    public const string IntakeSheet = "Intake Sheet";

    public ScenarioStep? OnConsultationBooked {get;set;}
    public ScenarioStep? OnCallerLost {get;set;}
    public override ScenarioStepResult Invoke(Matter matter)
    {
        var receptionist = matter.RoleAssignments[StaffRoles.Receptionist];
        var call = matter.Schedule(
            IntakeScenario.InquiryCall, 2,
            [ receptionist, matter.Client ]);

        // The sheet is filed before the outcome is known, so it exists for lost callers too.
        var sheet = matter.AddDocument(Folders.Intake, DocumentCategories.Form, IntakeSheet, receptionist, call);

        return Defer(matter, call, () =>
        {
            if (!matter.Firm.Dice.Check(receptionist.Charisma, 6))
            {
                call.WentWell = false;
                matter.Tag(CustomFieldDefinitionPacketNames.Rejection_Date, call);
                matter.Tag(CustomFieldDefinitionPacketNames.Rejection_Reason, "Firm unable to meet capacity expectations", call);
                matter.Tag(CustomFieldDefinitionPacketNames.Intake_Status, "Lost – Didn't Sign", call);
                matter.Tag(CustomFieldDefinitionPacketNames.Intake_Lost_Reason, "Firm unable to meet capacity expectations", call);
                return At(OnCallerLost, call.TillDate);
            }

            call.WentWell = true;
            matter.Tag(CustomFieldDefinitionPacketNames.Intake_Status, "Conflicts Cleared", call);
            // The confirmation is sent at the call's end, and the next step waits for it to
            // finish.
            var confirmation = matter.SendEmail(
                receptionist, matter.Client,
                "Your consultation is booked", 1, call.TillDate, document: sheet);
            return At(OnConsultationBooked, confirmation.TillDate);
        });
    }
}
