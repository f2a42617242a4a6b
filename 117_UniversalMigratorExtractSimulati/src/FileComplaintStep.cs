/*
 * Checks the filing deadline first. If now is past ReceivedOn plus the matter type's deadline
 * days, it records a dismissal motion and a time-bar memo, lowers satisfaction by two, calls
 * Firm.Defend and ends the scenario. Otherwise the paralegal drafts the complaint and the attorney
 * reviews it. A failed intelligence check adds a redo and a revised version. ClientReview.Of then
 * receives a callback that runs from the accepted review: it files with the court, charges the
 * fees, records matter.Filing, serves the Served role, files a certificate and moves to OnFiled.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The suit starts. The complaint is filed — unless its filing deadline came and went while the
/// intake dragged, in which case the matter's lost outright — and then served on the opposing party.
/// </summary>
public class FileComplaintStep : ScenarioStep
{
    public required string ComplaintName {get;init;}
    public required PersonRole Served {get;init;}
    public ScenarioStep? OnFiled {get;set;}

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];

        var deadline = matter.Intake.MatterType.FilingDeadlineDays;
        // A deadline of zero or less turns the time-bar check off.
        if (deadline > 0 && matter.Firm.Clock.Now > matter.Intake.ReceivedOn.AddDays(deadline))
        {
            var dismissal = matter.Schedule(
                "Move to dismiss as time-barred", 4, [ attorney ]);
            matter.AddDocument(
                Folders.Work_Product,
                DocumentCategories.Memorandum, "Time Bar Analysis", attorney, dismissal);
            matter.Tag("Filing outcome", "Matter dismissed as time-barred", dismissal);
            dismissal.WentWell = false;
            matter.ClientSatisfaction -= 2;
            matter.Firm.Defend(matter, dismissal);
            return At(null, dismissal.TillDate);
        }

        var served = matter.RoleAssignments[Served];
        var server = matter.Assign(ContactRoles.Process_Server);

        // "Original" is tested first, so a name containing both words gets 40 days. Any other name
        // gets 15.
        var draftingDays = ComplaintName.Contains("Original") ? 40 : ComplaintName.Contains("Amended") ? 8 : 15;
        var drafting = matter.Schedule($"Draft the {ComplaintName}", draftingDays, [ paralegal ]);
        var complaint = matter.AddDocument(
            Folders.Pleadings,
            DocumentCategories.Pleading, ComplaintName, paralegal, drafting);
        matter.Tag("Complaint", complaint, drafting);

        var review = matter.Schedule($"Attorney review of the {ComplaintName}", 5, [ attorney ],
            notBefore: drafting.TillDate);
        // On a failed check, the redo replaces review, so the client review starts when the redo
        // ends and not when the attorney's review ends.
        if (!matter.Firm.Dice.Check(paralegal.Intelligence, 7))
        {
            review = matter.Schedule(
                $"Redo the {ComplaintName}", 6, [ paralegal ], notBefore: review.TillDate);
            complaint.AddVersion("Complaint – After Revisions", paralegal, review);
        }

        return ClientReview.Of(matter, complaint, paralegal, review.TillDate, accepted =>
        {
            var filingDrafting = matter.Schedule(
                "Draft the Notice of Filing and cover sheet", 3, [ attorney, matter.Client ],
                notBefore: accepted.TillDate);
            var filingProper = matter.Schedule(
                "Mail the package to the court for e-filing", 3, [ paralegal ],
                notBefore: filingDrafting.TillDate);
            // The filing fee is charged once, even when the filing has to be redone below.
            matter.Charge(filingProper, "Court filing fee", 1, 285m);
            filingProper.WentWell = true;
            if (!matter.Firm.Dice.Check(paralegal.Dexterity, 5))
                filingProper = matter.Redo(filingProper, "Refile paperwork with the clerk", 3, [ paralegal ], 1);
            // Filing holds the final filing event, whether that is the first attempt or the redo.
            matter.Filing = filingProper;

            var servingDocuments = matter.Schedule(
                "Draft summonses and arrange service", 3, [ server, served ],
                notBefore: filingProper.TillDate.AddDays(1));
            matter.Charge(servingDocuments, "Certified postage and handling", 1, 85m);
            servingDocuments.WentWell = true;
            // A failed service is redone and charged postage a second time, for 170 in total.
            if (!matter.Firm.Dice.Check(server.Dexterity, 8))
            {
                servingDocuments = matter.Redo(
                    servingDocuments, "Re-serve the opposing party", 5, [ server, served ], 7);
                matter.Charge(servingDocuments, "Certified postage and handling", 1, 85m);
            }
            matter.AddDocument(
                Folders.Pleadings,
                DocumentCategories.Certificate, "Service of Process – Certificate", server, servingDocuments);

            return At(OnFiled, servingDocuments.TillDate);
        });
    }
}
