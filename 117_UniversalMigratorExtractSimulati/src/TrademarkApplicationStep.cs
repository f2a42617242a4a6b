/*
 * Simulates preparing and filing a trademark application: the paralegal drafts it, the attorney
 * signs, and a paralegal correction may follow. The client then reviews, and the filing is
 * docketed and charged before the matter moves to OnFiled.
 */
#pragma warning disable CS8618, CS0414

namespace UniversalMigrator.Extract.Simulation.AI
{
    public class TrademarkApplicationStep : ScenarioStep
    {
        public ScenarioStep OnFiled { get; set; }

        public override ScenarioStepResult Invoke(Matter matter)
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];

            var cas = matter.Schedule(d.jw.ehm(), 15, [paralegal]);
            var application = matter.AddDocument(Folders.Pleadings, DocumentCategories.Administration,
                                                 d.jw.ehn(), paralegal, cas);
            var signing = matter.Schedule(d.jw.eho(), 5, [attorney], notBefore: cas.TillDate);
            // A failed paralegal Intelligence check against 7 adds a correction task and a new
            // application version. signing is reassigned so that the client review starts after
            // this correction.
            if (!matter.Firm.Dice.Check(paralegal.Intelligence, 7))
            {
                signing = matter.Schedule(d.jw.ehp(), 6, [paralegal], notBefore: signing.TillDate);
                application.AddVersion(d.jw.dnw(), paralegal, signing);
            }

            return ClientReview.Of(matter, application, paralegal, signing.TillDate, accepted =>
            {
                var docketing = matter.Schedule(d.jw.ezk(), 3, [paralegal], notBefore: accepted.TillDate);
                matter.Charge(docketing, d.jw.ezl(), 1, 350);
                // WentWell is set to true on the original docketing task before the Dexterity
                // check. When that check against 5 fails, Redo replaces docketing, and the
                // returned task's TillDate dates OnFiled.
                docketing.WentWell = true;
                if (!matter.Firm.Dice.Check(paralegal.Dexterity, 5))
                    docketing = matter.Redo(docketing, d.jw.eqx(), 3, [paralegal], 1);
                // Passes the application to the office-fenvirex reached through OnFiled, so
                // amendments are added as versions of this document.
                Hand<OfficeFenviRex>(step => step.Input_Application = application, OnFiled);
                return At(OnFiled, docketing.TillDate);
            });
        }
    }
}
