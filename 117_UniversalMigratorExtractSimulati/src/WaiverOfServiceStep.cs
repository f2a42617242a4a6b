/*
 * Simulates requesting a waiver of service from the respondent by email. When the email completes,
 * the waiver is treated as signed if a prior Signed status exists or the respondent passes a
 * Wisdom check. A signed waiver is executed, returned by email and filed, routing to OnAgreed or
 * OnWaived. Otherwise a threaded reminder is sent and control goes to OnRefused.
 */
using UniversalMigrator.Extract.Simulation;
namespace UniversalMigrator.Extract.Simulation.AI;

public class WaiverOfServiceStep : ScenarioStep {
	public ScenarioStep? OnWaived { get; set; }

	public ScenarioStep? OnRefused { get; set; }

	public ScenarioStep? OnAgreed { get; set; }

	public override ScenarioStepResult Invoke( Matter matter ) {
		var paralegal = matter.RoleAssignments[ StaffRoles.Paralegal ];
		var respondent = matter.RoleAssignments[ ContactRoles.Respondent ];
		var email = matter.SendEmail(
			paralegal,
			respondent,
			"Request for waiver of service",
			2 );
		return Defer( matter, email, () => {
			// The earlier Signed status counts only when an OnAgreed target exists. Without one,
			// the outcome rests solely on the DC 12 check.
			var accepted = OnAgreed is not null &&
				matter.Field( FieldNames.Waiver_Status )?.Text == FieldValues.Signed;
			if ( accepted || matter.Firm.Dice.Check( respondent.Wisdom, 12 ) ) {
				var calendar = matter.Schedule(
					"Waiver of service executed",
					2,
					[ respondent ],
					notBefore: email.TillDate.AddDays( 3 ) );
				var waiver = matter.AddDocument(
					Folders.Pleadings,
					DocumentCategories.Pleading,
					"Waiver of service",
					respondent,
					calendar );
				var received = matter.ReceiveEmail(
					respondent,
					paralegal,
					"Signed waiver of service",
					calendar.TillDate,
					waiver,
					email );
				var filed = matter.Schedule(
					"File waiver",
					2,
					[ paralegal ],
					notBefore: received.TillDate );
				// The Signed status is rewritten only on the accepted path, and it is tied to the
				// new execution event.
				if ( accepted ) {
					matter.Tag( FieldNames.Waiver_Status, FieldValues.Signed, calendar );
				}
				return At( accepted ? OnAgreed : OnWaived, filed.TillDate );
			}
			// The reminder goes out no sooner than 7 days after the request and is threaded to it
			// through inReplyTo.
			var reminder = matter.SendEmail(
				paralegal,
				respondent,
				"Reminder regarding waiver of service",
				1,
				notBefore: email.TillDate.AddDays( 7 ),
				inReplyTo: email );
			return At( OnRefused, reminder.TillDate );
		} );
	}
}
