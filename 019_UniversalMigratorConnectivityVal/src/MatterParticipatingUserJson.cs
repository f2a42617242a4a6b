/*
 * Holds one person's participation in a matter as a JSON record, and shows the staff assignment
 * paired with the staff value in the debugger.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik
{
	public record MatterParticipatingUserJson : JsonRecord<string>
	{
		public string MatterId { get; init; }
		public bool Required { get; init; }
		public string Staff { get; init; }
		public string StaffAssignment { get; init; }
		public string StaffAssignmentId { get; init; }
		public string StaffId { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// Builds on the base display, then adds StaffAssignment as the name and Staff as its
			// value.
			return base.GetDebuggerDisplayBuilder(Builder).Data.AddNameValue(StaffAssignment, Staff);
		}
	}
}
