/*
 * Init-only record for one calendar attendee, whose debugger summary adds the user id as a named
 * expression and the permission as status.
 */
namespace UniversalMigrator.Connectivity.TimeSolv;

public record CalendarEntryAttendeeJson : DisplayRecord {

	public long UserId { get; init; }

	public string Permission { get; init; }

	public long LastUpdatedBy { get; init; }

	public DateTime LastUpdatedDate { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder) {
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data
			.AddExpression(UserId, nameof(UserId))
			.Status
			.Add(Permission);
	}

}
