// The text of this table is not in this repository: the table and column names of the calendar
// attendees. Each constant gives its own name.
namespace UniversalMigrator.Extract.ZalroRio.Legacy;

internal partial record CalendarEntryParticipatingUser
{
	public const string TableName = nameof(TableName);
	public const string RecordFieldId = nameof(RecordFieldId);
	public const string RecordFieldUserId = nameof(RecordFieldUserId);
	public const string RecordFieldCalendarEntryId = nameof(RecordFieldCalendarEntryId);
}
