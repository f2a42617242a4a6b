using static UniversalMigrator.Extract.Simulation.Data.Jargon;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// A request for records, and the compliance (or motion practice) that follows.
/// </summary>
public class RecordsProductionStep:ScenarioStep {

	/// <summary>
	/// Records requested.
	/// </summary>
	public required string RequestName { get; init; }

	/// <summary>
	/// The summary written at the end.
	/// </summary>
	public required string SummaryName { get; init; }

	/// <summary>
	/// The custodian or entity served.
	/// </summary>
	public required PersonRole From { get; init; }

	/// <summary>
	/// The kinds produced.
	/// </summary>
	public required IReadOnlyList<string> Kinds { get; init; }

	/// <summary>
	/// The step that follows when the records were produced without a motion.
	/// </summary>
	public ScenarioStep OnProduced { get; set; }

	/// <summary>
	/// The step that follows when production had to be compelled.
	/// </summary>
	public ScenarioStep OnCompelled { get; set; }

	/// <inheritdoc/>
	public override ScenarioStepResult Invoke(Matter matter) {
		var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
		var producer = matter.RoleAssignments[From];
		// Drafting starts at the scheduler's default time, and service and the response deadline
		// are chained from its end.
		var drafting = matter.Schedule($"{RequestLetter}{RequestName}", 10, [paralegal]);
		var request = matter.AddDocument(Folders.Discovery, DocumentCategories.Discovery_Request, RequestName, paralegal, drafting);
		var service = matter.SendEmail(paralegal, producer, RequestName, 1, drafting.TillDate, request);
		// The producer gets thirty days from the moment the request is served.
		var deadline = matter.Schedule($"{ResponseLetter}{RequestName}{ResponseSuffix}", 1, [producer], notBefore: service.TillDate.AddDays(30));
		// The outcome is rolled only once the deadline is reached, so the records are not produced
		// before the response is due.
		return Defer(matter, deadline, () => {
			var attorney = matter.RoleAssignments[StaffRoles.Attorney];
			var complies = matter.Firm.Dice.Check(producer.Constitution, 8);
			var until = deadline.TillDate;
			// A producer who fails the constitution check against 8 must be compelled, and
			// production then waits for the hearing.
			if(!complies) {
				var judge = matter.Assign(ContactRoles.Judge);
				var motion = matter.Schedule(CompelRequest, 6, [attorney], notBefore: until);
				matter.AddDocument(Folders.Pleadings, DocumentCategories.Motions, CompelLetter, attorney, motion);
				// The hearing is held fourteen days after the motion is finished.
				var hearing = matter.Schedule(CompelTitle, 8, [attorney, producer, judge], OptionalPeople(matter), motion.TillDate.AddDays(14));
				until = hearing.TillDate;
			}
			var production = matter.Schedule(AnswerToRequest + RequestName, 20, [producer], notBefore: until);
			var reply = matter.ReceiveEmail(producer, paralegal, ResponseLetter + RequestName, notBefore: production.TillDate, inReplyTo: service);
			var produced = DiscoveryProduction.InAnswerTo(matter, request, producer, production, Kinds);
			matter.Enclose(reply, produced);
			// Labelling is charged at four per produced item, so twelve items bill 48.
			matter.Charge(production, ReviewAndBatesLabel, produced.Count * 4m, 0.25m);
			// Review takes one hour per three items, clamped to 8 to 40 hours: 12 items give 8
			// hours, 60 give 20, and 300 give 40.
			var prepHours = Math.Clamp(produced.Count / 3, 8, 40);
			var review = matter.Schedule($"{ReviewOfRecordsLetter}{produced.Count}{ReviewOfRecordsOn}", prepHours, [paralegal], notBefore: reply.TillDate);
			matter.AddDocument(Folders.Work_Product, DocumentCategories.Memorandum, SummaryName, paralegal, review);
			var summary = matter.Schedule($"{ProductionAnalysis}{SummaryName}", 10, [attorney], OptionalPeople(matter), review.TillDate);
			// The branch follows the first compliance roll, even though the records are produced
			// on both paths.
			return At(complies ? OnProduced : OnCompelled, summary.TillDate);
		});
	}

	/// <inheritdoc/>
	public RecordsProductionStep() { }
}
