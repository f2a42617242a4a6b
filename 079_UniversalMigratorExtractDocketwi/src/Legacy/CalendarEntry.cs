using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage.Normalized;

#pragma warning disable CS0105
using Framework;
#pragma warning restore CS0105

namespace UniversalMigrator.Extract.Docketwise.Legacy;

/// <summary>
/// One row of calendar_entries, an event or reminder optionally tied to a matter, a contact and a
/// calendar.
/// </summary>
internal record CalendarEntry : LegacyRecord<long>
{
    #region Properties

    /// <summary>
    /// Subject
    /// </summary>
    public required string Subject { get; init; }

    /// <summary>
    /// Description
    /// </summary>
    public required string Description { get; init; }
    
    /// <summary>
    /// Date_From
    /// </summary>
    public required DateTimeOffset? Date_From { get; init; }

    /// <summary>
    /// Date_Till
    /// </summary>
    public required DateTimeOffset? Date_Till { get; init; }

    /// <summary>
    /// Whether the event/reminder is to last the whole day.
    /// </summary>
    public required bool AllDay { get; init; }

    /// <summary>
    /// Specifies the matter the calendar event/reminder is linked to.
    /// </summary>
    public required long? MatterId { get; init; }

    /// <summary>
    /// Specifies the contact the calendar event/reminder is linked to.
    /// </summary>
    public required long? ContactId { get; init; }

    /// <summary>
    /// Specifies the calendar the calendar event/reminder belongs to.
    /// </summary>
    public required long? CalendarId { get; init; }

    /// <summary>
    /// Created_At
    /// </summary>
    public required DateTimeOffset? Created_At { get; init; }

    /// <summary>
    /// Updated_At
    /// </summary>
    public required DateTimeOffset? Updated_At { get; init; }

    #endregion

    #region Methods

    /// <summary>
    /// The debugger adds only the subject to the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
                                                                                            .Data.Add(Subject);

    /// <summary>
    /// Creates a new <see cref="CalendarEntry"/> instance from a specified <see cref="DataReaderParserContext"/>.
    /// </summary>
    /// <param name="Context">Specifies the <see cref="DataReaderParserContext"/> to create the <see cref="CalendarEntry"/> from.</param>
    /// <returns>Returns a new <see cref="CalendarEntry"/> instance created from the specified <see cref="DataReaderParserContext"/>.</returns>
    private static CalendarEntry Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.Id(),
            Subject = Context.Title(),
            Description
                =
                Context.Description(),
            Date_From
                =
                Context.TryParseDateTime("day"),
            Date_Till
                =
                Context.TryParseDateTime("done_at"),
            AllDay
                =
                Context.TryParseBool("all_day"),
            ContactId
                =
                Context.ClientId(),
            MatterId
                =
                Context.MatterId(),
            CalendarId
                =
                Context.TryParseLong("calendar_id")
                       .DefaultIsNull(0),
            Created_At
                =
                Context.Created_At(),
            Updated_At
                =
                Context.Updated_At()
        };

    /// <summary>
    /// Asynchronously lists all parsed objects from the connection.
    /// </summary>
    /// <param name="ConnectionString">Specifies the connection string to use.</param>
    /// <param name="ConnectionType">The connection type to create.</param>
    /// <param name="Token">Optionally specifies a <see cref="CancellationToken"/> to cancel the operation.</param>
    /// <returns>Returns an <see cref="IAsyncEnumerable{T}"/> of <see cref="CalendarEntry"/> objects.</returns>
    /// <exception cref="ArgumentException">Throws if the connection type is not supported.</exception>
    /// <exception cref="OperationCanceledException">Thrown when the operation was cancelled.</exception>
    public static IAsyncEnumerable<CalendarEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // No filter, so every entry is read whatever its calendar, matter or contact.
        const string sql = "SELECT * FROM calendar_entries";

        return LegacyParser.ListAsync(
                ConnectionString,
                ConnectionType,
                Parser,
                sql,
                Token);
    }

    public override string ToString()
    {
        StringBuilder builder = new();

        builder.Append("CalendarEntry");
        builder.Append(" { ");

        // Adds the trailing space only when members were written, giving "CalendarEntry { ... }".
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // Writes a separator only when the base printed members first.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("Subject = ");
        builder.Append(Subject);
        builder.Append(", ");

        builder.Append("Description = ");
        builder.Append(Description);
        builder.Append(", ");

        builder.Append("Date_From = ");
        builder.Append(Date_From.ToString());
        builder.Append(", ");

        builder.Append("Date_Till = ");
        builder.Append(Date_Till.ToString());
        builder.Append(", ");

        builder.Append("AllDay = ");
        builder.Append(AllDay.ToString());
        builder.Append(", ");

        builder.Append("MatterId = ");
        builder.Append(MatterId.ToString());
        builder.Append(", ");

        builder.Append("ContactId = ");
        builder.Append(ContactId.ToString());
        builder.Append(", ");

        builder.Append("CalendarId = ");
        builder.Append(CalendarId.ToString());
        builder.Append(", ");

        builder.Append("Created_At = ");
        builder.Append(Created_At.ToString());
        builder.Append(", ");

        builder.Append("Updated_At = ");
        builder.Append(Updated_At.ToString());

        return true;
    }

    #endregion
}
