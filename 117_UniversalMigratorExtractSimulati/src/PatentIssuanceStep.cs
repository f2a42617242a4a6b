/*
 * Decides, after an advice meeting between the attorney and the client, whether the patent is
 * taken to issuance. A failed client Wisdom check against 8 abandons the matter and lowers
 * ClientSatisfaction. Otherwise fees are handled, the examiner issues the patent and a certificate
 * is filed, which raises ClientSatisfaction.
 */
#pragma warning disable CS8618, CS0414

namespace UniversalMigrator.Extract.Simulation.AI
{
    public class PatentIssuanceStep : ScenarioStep
    {
        public ScenarioStep OnIssued { get; set; }
        public ScenarioStep OnAbandoned { get; set; }

        public override ScenarioStepResult Invoke(Matter matter)
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
            var examiner = matter.Assign(ContactRoles.Patent_Examiner);

            var advice = matter.Schedule(d.jw.ehl(), 3, [attorney, matter.Client]);
            return Defer(matter, advice, () =>
            {
                if (!matter.Firm.Dice.Check(matter.Client.Wisdom, 8))
                {
                    // Abandonment is dated from a task that cannot start until 90 days after the
                    // advice ends.
                    var decision = matter.Schedule(d.jw.ezg(), 2, [paralegal],
                                                    notBefore: advice.TillDate.AddDays(90));
                    matter.ClientSatisfaction--;
                    return At(OnAbandoned, decision.TillDate);
                }

                var fees = matter.Schedule(d.jw.ezh(), 2, [paralegal], notBefore: advice.TillDate);
                // Issuance waits 30 days after the fees task ends, and the certificate is dated by
                // this patent task.
                var patent = matter.Schedule(d.jw.ezi(), 3, [examiner], notBefore: fees.TillDate.AddDays(30));
                matter.AddDocument(Folders.Client_Documents, DocumentCategories.Certificate,
                                   d.jw.ezj(), examiner, patent);
                matter.ClientSatisfaction++;
                return At(OnIssued, patent.TillDate);
            });
        }
    }
}
