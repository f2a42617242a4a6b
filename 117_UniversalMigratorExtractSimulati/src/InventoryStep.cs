/*
 * Simulates a financial inventory exchange. The paralegal gathers records into a financial-record
 * document, which goes through ClientReview.Of. The rest runs in the callback and starts from the
 * end of the accepted event. After a client meeting, a wisdom check on the other side (opposing
 * counsel, or else the respondent, via OtherSide.Of) chooses between a voluntary exchange and a
 * compelled one.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>Financial inventory prepared and exchanged with the other side.</summary>
public class InventoryStep : ScenarioStep
{
	/// <summary>What the parties do after Exchanged.</summary>
	public ScenarioStep? OnExchanged { get; set; }
	/// <summary>What the parties do after Compelled.</summary>
	public ScenarioStep? OnCompelled { get; set; }

	/// <inheritdoc/>
	public override ScenarioStepResult Invoke(Matter matter)
	{
		Person attorney = matter.RoleAssignments[StaffRoles.Attorney];
		Person paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
		Person otherSide = OtherSide.Of(matter);
		CalendarEvent gathering = matter.Schedule(null, 20, [paralegal]);
		DocumentFile inventory = matter.AddDocument(Folders.Discovery, DocumentCategories.Financial_Record,
			null, paralegal, gathering);
		return ClientReview.Of(matter, inventory, paralegal, gathering.TillDate, accepted =>
		{
		CalendarEvent meeting = matter.Schedule(null, 5, [attorney, matter.Client], notBefore: accepted.TillDate,
			optional: OptionalPeople(matter));
		// On success the other side's records come in for an attorney review set at least seven
		// days after the meeting, leading to OnExchanged.
		if (matter.Firm.Dice.Check(otherSide.Wisdom, 8))
		{
			CalendarEvent review = matter.Schedule(null, 8, [attorney], notBefore: meeting.TillDate.AddDays(7));
			AddTheirs(matter, otherSide, review);
			return ScenarioStep.At(OnExchanged, review.TillDate);
		}
		// The other side holds back until a demand goes out.
		CalendarEvent demand = matter.SendEmail(attorney, otherSide,
			null, 3, meeting.TillDate.AddDays(14));
		// The compelled path is slower: the demand goes out at least 14 days after the meeting,
		// and the review waits at least 10 more days after the demand ends.
		CalendarEvent compelledReview = matter.Schedule(null, 8, [attorney], notBefore: demand.TillDate.AddDays(10));
		AddTheirs(matter, otherSide, compelledReview);
		return ScenarioStep.At(OnCompelled, compelledReview.TillDate);
		});
	}

	/// <summary>
	/// Both branches file the other side's record through here, so it is always authored by the
	/// other side and tied to the review event.
	/// </summary>
	private static void AddTheirs(Matter matter, Person otherSide, CalendarEvent review)
	{
		matter.AddDocument(Folders.Discovery, DocumentCategories.Financial_Record,
			null, otherSide, review);
	}
}
