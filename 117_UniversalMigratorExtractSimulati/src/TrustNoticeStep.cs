/*
 * Runs the trust-notice stage. The paralegal prepares the notice, and an approval activity
 * assigned to the attorney follows. Client review begins once approval ends. After acceptance the
 * notice is emailed, attached, to the Heir-role contact as beneficiary, and `OnSent` follows when
 * that email ends.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The notice to the beneficiaries, drafted and approved before it <i>mailed</i>.
/// </summary>
public class TrustNoticeStep : ScenarioStep
{
    public ScenarioStep OnSent { get; set; } = null!;

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        // The beneficiary comes from the Heir role, so that role must already be assigned.
        var beneficiary = matter.RoleAssignments[ContactRoles.Heir];
        var preparation = matter.Schedule(T.trust_notice___preparing_the_notice, 6, [paralegal]);
        var notice = matter.AddDocument(Folders.Correspondence, DocumentCategories.Notice, T.notice_to_the_beneficiaries, paralegal, preparation);
        var approval = matter.Schedule(T.trust_notice___client_approval, 3, [attorney], notBefore: preparation.TillDate);

        return ClientReview.Of(matter, notice, paralegal, approval.TillDate, accepted =>
        {
            var mailing = matter.SendEmail(paralegal, beneficiary, T.trust_notice__notice_of_the_existence_of_a_trust, 2, accepted.TillDate, notice);
            return At(OnSent, mailing.TillDate);
        });
    }
}
