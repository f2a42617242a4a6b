/*
 * Reads the legacy rows that link a user to a calendar entry, mapping each to a record with its
 * own id and two nullable ids. ListAsync selects the three columns and passes Parser to
 * LegacyParser.ListAsync. ToString and PrintMembers give the text form, with base members first.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

internal partial record CalendarEntryParticipatingUser : LegacyRecord<long>
{
    /// <summary>
    /// Both ids are nullable. Parser passes each parsed value through DefaultIsNull(0) before
    /// storing it.
    /// </summary>
    public required long? UserId { get; init; }
    public required long? CalendarEntryId { get; init; }

    /// <summary>
    /// Appends both ids to the base debugger display as postfix expressions, each labelled with its
    /// property name.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Postfix.AddExpression(this.UserId, "UserId").Postfix.AddExpression(this.CalendarEntryId, "CalendarEntryId");

    private static CalendarEntryParticipatingUser Parser(DataReaderParserContext Context)
    {
        return new CalendarEntryParticipatingUser
        {
            Id = Context.TryParseLong(CalendarEntryParticipatingUser.RecordFieldId),
            UserId = Context.TryParseLong(CalendarEntryParticipatingUser.RecordFieldUserId).DefaultIsNull(0),
            CalendarEntryId = Context.TryParseLong(CalendarEntryParticipatingUser.RecordFieldCalendarEntryId).DefaultIsNull(0),
        };
    }

    public static IAsyncEnumerable<CalendarEntryParticipatingUser> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query has no ORDER BY, so rows arrive in whatever order the database returns them.
        string Query = $"SELECT {CalendarEntryParticipatingUser.RecordFieldId}, {CalendarEntryParticipatingUser.RecordFieldUserId}, {CalendarEntryParticipatingUser.RecordFieldCalendarEntryId} FROM {CalendarEntryParticipatingUser.TableName}";
        return LegacyParser.ListAsync<CalendarEntryParticipatingUser>(ConnectionString, ConnectionType, CalendarEntryParticipatingUser.Parser, Query, Token);
    }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("CalendarEntryParticipatingUser");
        builder.Append(" { ");
        if (this.PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("UserId");
        builder.Append(" = ");
        // For a null id, Nullable<long>.ToString gives an empty string, so the text reads "UserId
        // = " with no value.
        builder.Append(this.UserId.ToString());
        builder.Append(", ");
        builder.Append("CalendarEntryId");
        builder.Append(" = ");
        builder.Append(this.CalendarEntryId.ToString());
        return true;
    }
}
