/*
 * Runs the trust-funding stage. Preparation leads into an execution meeting with the client, and
 * what happens after it is decided in a callback deferred on that meeting. A failed check on the
 * client's Constitution against 9 sends a follow-up email 14 days after signing and leads to
 * `OnUnfunded`. Otherwise the instruments are notarized with a fee charged, and the deed and trust
 * certificate are filed before `OnFunded`.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The settlor executes the inter vivos <i>Trust</i>; the instruments are drafted and <i>notarize</i>d.
/// </summary>
public class FundTrustStep : ScenarioStep
{
    public ScenarioStep OnFunded { get; set; } = null!;
    public ScenarioStep OnUnfunded { get; set; } = null!;

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var preparation = matter.Schedule(T.funding_the_trust___preparation, 15, [paralegal]);
        var signing = matter.Schedule(T.funding_the_trust___execution, 5, [paralegal, matter.Client], notBefore: preparation.TillDate);
        return Defer(matter, signing, () =>
        {
            if (!matter.Firm.Dice.Check(matter.Client.Constitution, 9))
            {
                var follow = matter.SendEmail(paralegal, matter.Client, T.funding_the_trust__returned_yet_unexecuted, 1, signing.TillDate.AddDays(14));
                return At(OnUnfunded, follow.TillDate);
            }

            var notarizing = matter.Schedule(T.notarizing_the_instruments, 3, [paralegal], notBefore: signing.TillDate);
            // Charges the local notary fee to the notarizing activity, with arguments 1 and 65.
            matter.Charge(notarizing, T.notary_fee_local, 1, 65);
            // The deed is dated to preparation, then gains versions for signing and notarizing in
            // that order.
            var deed = matter.AddDocument(Folders.Instruments, DocumentCategories.Deed, T.deed_transferring_title_to_trust, paralegal, preparation);
            deed.AddVersion(T.executed, matter.Client, signing);
            deed.AddVersion(T.notarized, paralegal, notarizing);
            matter.AddDocument(Folders.Instruments, DocumentCategories.Certificate, T.certificate_of_the_trust, paralegal, preparation);
            return At(OnFunded, notarizing.TillDate);
        });
    }
}
