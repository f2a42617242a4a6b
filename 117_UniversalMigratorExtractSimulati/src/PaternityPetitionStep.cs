/*
 * Simulates a paternity petition. The paralegal drafts the pleading and the attorney reviews it,
 * and a failed intelligence check adds a paralegal revision before client review. After the client
 * accepts, the petition is filed with the attorney and client, and a paralegal confirmation is
 * charged 200 and stored as the matter's Filing. A process server then serves the other parent, a
 * certificate of service is filed, and the step hands off to OnFiled.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>Paternity petition drafted, filed, and the other parent served.</summary>
public class PaternityPetitionStep : ScenarioStep
{
	/// <summary>What the parties do after Filed.</summary>
	public ScenarioStep? OnFiled { get; set; }

	/// <inheritdoc/>
	public override ScenarioStepResult Invoke(Matter matter)
	{
		Person attorney = matter.RoleAssignments[StaffRoles.Attorney];
		Person paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
		Person respondent = matter.RoleAssignments[ContactRoles.Other_Parent];
		Person server = matter.Assign(ContactRoles.Process_Server);
		CalendarEvent drafting = matter.Schedule(null, 12, [paralegal]);
		DocumentFile petition = matter.AddDocument(Folders.Pleadings, DocumentCategories.Pleading,
			null, paralegal, drafting);
		CalendarEvent attorneyReview = matter.Schedule(null, 4, [attorney], notBefore: drafting.TillDate);
		// Paralegal's first draft is not always the cleanest.
		if (!matter.Firm.Dice.Check(paralegal.Intelligence, 7))
		{
			// The revision replaces attorneyReview, so client review waits for the end of the
			// revision rather than the end of the original review.
			attorneyReview = matter.Schedule(null, 5, [paralegal], notBefore: attorneyReview.TillDate);
			petition.AddVersion(null, paralegal, attorneyReview);
		}
		return ClientReview.Of(matter, petition, paralegal, attorneyReview.TillDate, accepted =>
		{
		CalendarEvent filing = matter.Schedule(null, 3, [attorney, matter.Client], notBefore: accepted.TillDate);
		CalendarEvent confirmation = matter.Schedule(null, 3, [paralegal], notBefore: filing.TillDate);
		matter.Charge(confirmation, null, 1, 200m);
		// Filing sometimes needs a redo.
		confirmation.WentWell = true;
		// On a failed dexterity check, Redo replaces confirmation, so matter.Filing and service
		// timing follow the redone event.
		if (!matter.Firm.Dice.Check(paralegal.Dexterity, 5)) confirmation = matter.Redo(confirmation, null, 3, [paralegal], 1);
		matter.Filing = confirmation;
		// Service, attempts, and affidavit.
		CalendarEvent serviceAttempt = matter.Schedule(null, 3, [server, respondent],
			notBefore: confirmation.TillDate.AddDays(1));
		matter.Charge(serviceAttempt, null, 1, 85m);
		serviceAttempt.WentWell = true;
		// A failed service replaces the attempt with a redo and charges a second 85, so service
		// costs 170 instead of 85.
		if (!matter.Firm.Dice.Check(server.Dexterity, 8)) { serviceAttempt = matter.Redo(serviceAttempt, null, 5, [server, respondent], 7); matter.Charge(serviceAttempt, null, 1, 85m); }
		// The certificate is tied to whichever service attempt stands last, the redo if there was
		// one.
		matter.AddDocument(Folders.Pleadings, DocumentCategories.Certificate,
			null, server, serviceAttempt);
return ScenarioStep.At(OnFiled, serviceAttempt.TillDate);
		});
	}
}
