namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>Parenting plan drafted, reviewed by the client and discussed with the attorney.</summary>
public class ParentingPlanStep : ScenarioStep
{
	/// <summary>What the parties do after Approved.</summary>
	public ScenarioStep? OnApproved { get; set; }
	/// <summary>What the parties do after Revised.</summary>
	public ScenarioStep? OnRevised { get; set; }

	/// <inheritdoc/>
	public override ScenarioStepResult Invoke(Matter matter)
	{
		Person attorney = matter.RoleAssignments[StaffRoles.Attorney];
		Person paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
		// A missing field leaves who null; then the event gets the generic title and no second tag
		// is added.
		string? who = matter.Field("Relocating parent")?.Text;
		CalendarEvent draftReview = matter.Schedule(who == null ? "gathering forms and schedules" : "Assisting " + who, 15, [paralegal]);
		DocumentFile plan = matter.AddDocument(Folders.Agreements, DocumentCategories.Agreement,
			null, paralegal, draftReview);
		// First drafts do not always clear internal review.
		bool approved = matter.Firm.Dice.Check(paralegal.Intelligence, 7);
		if (!approved)
		{
			// The rework is scheduled after the first draft review, and the client review then
			// starts from its end date.
			draftReview = matter.Schedule(null, 5, [paralegal], notBefore: draftReview.TillDate);
			plan.AddVersion(null, paralegal, draftReview);
		}
		return ClientReview.Of(matter, plan, paralegal, draftReview.TillDate, accepted =>
		{
		CalendarEvent meeting = matter.Schedule(null, 5, [attorney, matter.Client], notBefore: accepted.TillDate,
			optional: OptionalPeople(matter));
		// The support figure comes from the matter's field, or else from the client's income.
		decimal support = matter.Field("Planned support per child")?.Amount
			?? Math.Max(100m, Math.Round(CaseFigures.MonthlyIncome(matter.Client) * 0.17m));
		matter.Tag(null, support, meeting);
		if (who != null) matter.Tag(null, who, meeting);
		return ScenarioStep.At(approved ? OnApproved : OnRevised, meeting.TillDate);
		});
	}
}
