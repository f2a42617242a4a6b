/*
 * Prepares and serves a notice to quit on a tenant. The paralegal drafts the notice and the
 * attorney sends it to the client. Client review must accept it before a newly assigned process
 * server serves it, a service fee is charged, and a certificate of service is filed. The served
 * event is then handed to Defer, whose callback checks the tenant's Constitution against 12. That
 * check chooses between the tenant vacating (OnCured) and preparing a petition (OnUncured).
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public class NoticeToQuitStep : ScenarioStep
{
    public ScenarioStep? OnCured { get; set; }
    public ScenarioStep? OnUncured { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        Person attorney = matter.RoleAssignments[StaffRoles.Attorney];
        Person paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        Person tenant = matter.RoleAssignments[ContactRoles.Tenant];
        Person server = matter.Assign(ContactRoles.Process_Server);
        CalendarEvent draft = matter.Schedule("Draft notice to quit", 4, [paralegal]);
        DocumentFile notice = matter.AddDocument(Folders.Correspondence, DocumentCategories.Notice, "Notice to quit", paralegal, draft);
        CalendarEvent sent = matter.Schedule("Send notice to client", 2, [attorney], notBefore: draft.TillDate);

        return ClientReview.Of(matter, notice, paralegal, sent.TillDate, accepted =>
        {
            CalendarEvent served = matter.Schedule("Serve notice to quit", 3, [server, tenant], notBefore: accepted.TillDate);
            matter.Charge(served, "Service fee", 1m, 85m);
            matter.AddDocument(Folders.Pleadings, DocumentCategories.Certificate, "Certificate of service", server, served);

            return Defer(matter, served, () =>
            {
                if (matter.Firm.Dice.Check(tenant.Constitution, 12))
                {
                    // Both branches schedule their next event no earlier than five days after
                    // service ends, so the tenant's response is never placed inside that window.
                    CalendarEvent vacate = matter.Schedule("Tenant vacates", 3, [tenant, matter.Client], notBefore: served.TillDate.AddDays(5));
                    // A cured notice gains a new version credited to the tenant and tied to the
                    // vacate event; the uncured branch leaves the notice as first drafted.
                    notice.AddVersion("Certificate of noncompliance.", tenant, vacate);
                    matter.ClientSatisfaction++;
                    return ScenarioStep.At(OnCured, vacate.TillDate);
                }
                else
                {
                    CalendarEvent followup = matter.Schedule("Prepare petition", 1, [paralegal], notBefore: served.TillDate.AddDays(5));
                    return ScenarioStep.At(OnUncured, followup.TillDate);
                }
            });
        });
    }
}
