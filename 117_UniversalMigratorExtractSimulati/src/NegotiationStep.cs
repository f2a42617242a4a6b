/*
 * Simulates a settlement negotiation. The attorney drafts a proposal letter, which the client
 * reviews through ClientReview.Of. Once it is accepted, a conference with the other side is set at
 * least three days later. Three deferred stages follow: the negotiation check, drafting the
 * agreement, and the client's decision. A failure at either check leads to OnImpasse at the end of
 * that event.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>Settlement negotiation and agreement execution.</summary>
public class NegotiationStep : ScenarioStep
{
	/// <summary>What the parties do after Settled.</summary>
	public ScenarioStep? OnSettled { get; set; }
	/// <summary>What the parties do after Impasse.</summary>
	public ScenarioStep? OnImpasse { get; set; }

	/// <inheritdoc/>
	public override ScenarioStepResult Invoke(Matter matter)
	{
		Person attorney = matter.RoleAssignments[StaffRoles.Attorney];
		Person paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
		Person otherSide = OtherSide.Of(matter);
		CalendarEvent proposal = matter.Schedule(null, 10, [attorney]);
		DocumentFile draft = matter.AddDocument(Folders.Correspondence, DocumentCategories.Letter,
			null, attorney, proposal);
		return ClientReview.Of(matter, draft, attorney, proposal.TillDate, accepted =>
		{
		CalendarEvent conference = matter.Schedule(null, 10, [attorney, otherSide], notBefore: accepted.TillDate.AddDays(3),
			optional: OptionalPeople(matter));
		return Defer(matter, conference, () =>
		{
		// The attorney role is looked up again when the deferred callback runs, rather than
		// reusing the attorney read at the start.
		Person clientSide = matter.RoleAssignments[StaffRoles.Attorney];
		// The roll uses the attorney's charisma against 10 adjusted by Dice.Modifier of the other
		// side's charisma. The attorney's proficiency in the matter's practice area is passed as a
		// third argument.
		if (!matter.Firm.Dice.Check(clientSide.Charisma, 10 + matter.Firm.Dice.Modifier(otherSide.Charisma), clientSide.Proficiency(matter.PracticeArea))) return ScenarioStep.At(OnImpasse, conference.TillDate);
		CalendarEvent draftReview = matter.Schedule(null, 10, [paralegal], notBefore: conference.TillDate);
		// tender the agreement for signature.
		DocumentFile agreement = matter.AddDocument(Folders.Agreements, DocumentCategories.Agreement,
			null, paralegal, draftReview);
		CalendarEvent decision = matter.Schedule(null, 4, [clientSide, matter.Client], notBefore: draftReview.TillDate);
		return Defer(matter, decision, () =>
		{
		// If the client rejects, the decision is tagged and the step ends at impasse, but the
		// agreement drafted above stays in the Agreements folder.
		if (!matter.Firm.Dice.Check(matter.Client.Wisdom, 9)) { matter.Tag(null, (string?)null, decision); return ScenarioStep.At(OnImpasse, decision.TillDate); }
		// On acceptance the agreement gets a new version authored by the client at the decision
		// event before the settlement is recorded.
		agreement.AddVersion(null, matter.Client, decision);
		matter.Tag(null, (string?)null, decision);
		matter.RecordSettlement(decision);
		matter.ClientSatisfaction++;
return ScenarioStep.At(OnSettled, decision.TillDate);
		});
		});
		});
	}
}
