/*
 * Runs the client's financial disclosure. An appointment with the paralegal and client comes
 * first; then, in the callback given to Defer, a Constitution check on the client decides the
 * branch. On failure, only a reminder email is sent, no disclosure documents are recorded, and the
 * flow goes to OnOverdue. On success, both parties' statements are added as documents, the
 * spouse's exchange and the paralegal's review follow in sequence, and the flow goes to
 * OnExchanged.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Mutual exchange of financial disclosure statements. The client has to complete theirs first;
/// if they don't, a reminder goes out and the step is overdue.
/// </summary>
public class FinancialDisclosureStep : ScenarioStep
{
    public ScenarioStep? OnExchanged { get; set; }
    public ScenarioStep? OnOverdue { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var spouse = matter.RoleAssignments[ContactRoles.Prospective_Spouse];

        // The second argument, 10, is passed by position, where the other calls name tenths.
        var request = matter.Schedule(
            "The client details their assets and debts', hand them the disclosure form, and have them complete it yourself — the sworn version comes later",
            10,
            required: [paralegal, matter.Client]);

        return Defer(matter, request, () =>
        {
            if (!matter.Firm.Dice.Check(matter.Client.Constitution))
            {
                var reminder = matter.SendEmail(
                    paralegal,
                    matter.Client,
                    "Your financial disclosure statement is now outstanding",
                    tenths: 1,
                    notBefore: request.TillDate);

                return At(OnOverdue, reminder.TillDate);
            }

            matter.AddDocument(Folders.Client_Documents, DocumentCategories.Financial_Record, "Financial Disclosure Statement (Client)", matter.Client, request);

            // Only the prospective spouse is required here. This appointment starts after the
            // request ends, and the review below starts after this one ends.
            var swap = matter.Schedule(
                "The implementer compiles the client's disclosure statement ' serving it on the prospective spouse's counsel by email and by due date",
                tenths: 10,
                required: [spouse],
                notBefore: request.TillDate);

            matter.AddDocument(Folders.Client_Documents, DocumentCategories.Financial_Record, "Financial Disclosure Statement (Spouse)", spouse, swap);

            var served = matter.Schedule(
                "The paralegal reviews the exchanged packets ' each party's disclosure package, the client's separate-property claims, and the supporting records ' noting values, accounts, and discrepancies",
                tenths: 4,
                required: [paralegal],
                notBefore: swap.TillDate);

            return At(OnExchanged, served.TillDate);
        });
    }
}
