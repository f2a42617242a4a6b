namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>Parenting class attendance by the client.</summary>
public class ParentingClassStep : ScenarioStep
{
	/// <summary>What the parties do after Completed.</summary>
	public ScenarioStep? OnCompleted { get; set; }
	/// <summary>What the parties do after Overdue.</summary>
	public ScenarioStep? OnOverdue { get; set; }
	/// <summary>Number of failed attendance checks so far.</summary>
	public int Attempts { get; set; }

	/// <inheritdoc/>
	public override ScenarioStepResult Invoke(Matter matter)
	{
		Person paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
		// The client attends the class sessions.
		CalendarEvent attendance = matter.Schedule(null, 40, [matter.Client]);
		return Defer(matter, attendance, () =>
		{
		if (!matter.Firm.Dice.Check(matter.Client.Constitution, 8))
		{
			// Attempts lives on the step, so it counts misses over repeated invocations of the
			// same instance.
			Attempts++;
			// The second miss ends the loop: it goes to OnCompleted, not overdue, after the recall
			// event.
			if (Attempts >= 2)
			{
				// After repeated misses the class is closed out.
				matter.Tag(null, "Recalled to class after several unconfirmed sessions", attendance);
				matter.Tag(null, 60m, "Parent education fee returned on completion", attendance);
				CalendarEvent recall = matter.Schedule(null, 2, [paralegal], notBefore: attendance.TillDate);
				return ScenarioStep.At(OnCompleted, recall.TillDate);
			}
			// No certified attendance yet: the paralegal chases the client.
			CalendarEvent chase = matter.SendEmail(paralegal, matter.Client,
				"Parent education class", 1, attendance.TillDate.AddDays(7));
			// After the first miss it goes to OnOverdue, seven days after attendance ends.
			return ScenarioStep.At(OnOverdue, chase.TillDate);
		}
		DocumentFile certificate = matter.AddDocument(Folders.Pleadings, DocumentCategories.Certificate,
			null, matter.Client, attendance);
		CalendarEvent filed = matter.ReceiveEmail(matter.Client, paralegal,
			"Parent education certificate", attendance.TillDate, certificate);
		CalendarEvent review = matter.Schedule(null, 2, [paralegal], notBefore: filed.TillDate);
return ScenarioStep.At(OnCompleted, review.TillDate);
		});
	}
}
