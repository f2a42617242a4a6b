using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Docketwise.Legacy;

/// <summary>
/// Represents a legacy time activity entity from the Docketwise case management system.
/// Time activities track work performed by users against matters, contacts, or clients,
/// including duration, billable rates, and invoicing status.
/// </summary>
internal record TimeActivity : LegacyRecord<long>
{
    /// <summary>
    /// Gets the identifier of the user who logged the time activity.
    /// </summary>
    public required long? UserId
    {
        get { return _userId; }
        init { _userId = value; }
    }

    /// <summary>
    /// Backing fields are readonly and only set through init accessors, so a record never changes
    /// after the parser builds it; copies come from with-expressions.
    /// </summary>
    private readonly long? _userId;

    /// <summary>
    /// Gets the identifier of the contact associated with the time activity.
    /// </summary>
    public required long? ContactId
    {
        get { return _contactId; }
        init { _contactId = value; }
    }

    private readonly long? _contactId;

    /// <summary>
    /// Gets the identifier of the client associated with the time activity.
    /// </summary>
    public required long? ClientId
    {
        get { return _clientId; }
        init { _clientId = value; }
    }

    private readonly long? _clientId;

    /// <summary>
    /// Gets the identifier of the matter associated with the time activity.
    /// </summary>
    public required long? MatterId
    {
        get { return _matterId; }
        init { _matterId = value; }
    }

    private readonly long? _matterId;

    /// <summary>
    /// Gets the identifier of the user assigned to the time activity.
    /// </summary>
    public required long? AssigneeId
    {
        get { return _assigneeId; }
        init { _assigneeId = value; }
    }

    private readonly long? _assigneeId;

    /// <summary>
    /// Gets the duration of the time activity.
    /// </summary>
    public required TimeSpan Duration
    {
        get { return _duration; }
        init { _duration = value; }
    }

    private readonly TimeSpan _duration;

    /// <summary>
    /// Gets the description of the time activity.
    /// </summary>
    public required string? Description
    {
        get { return _description; }
        init { _description = value; }
    }

    private readonly string? _description;

    /// <summary>
    /// Gets the note associated with the time activity.
    /// </summary>
    public required string? Note
    {
        get { return _note; }
        init { _note = value; }
    }

    private readonly string? _note;

    /// <summary>
    /// Gets the hourly rate applicable for the time activity.
    /// </summary>
    public required decimal HourlyRate
    {
        get { return _hourlyRate; }
        init { _hourlyRate = value; }
    }

    private readonly decimal _hourlyRate;

    /// <summary>
    /// Gets a value indicating whether the time activity is billable.
    /// </summary>
    public required bool Billable
    {
        get { return _billable; }
        init { _billable = value; }
    }

    private readonly bool _billable;

    /// <summary>
    /// Gets a value indicating whether the time activity has been invoiced.
    /// </summary>
    public required bool Invoiced
    {
        get { return _invoiced; }
        init { _invoiced = value; }
    }

    private readonly bool _invoiced;

    /// <summary>
    /// Gets the date on which the time activity was recorded.
    /// </summary>
    public required DateOnly Date
    {
        get { return _date; }
        init { _date = value; }
    }

    private readonly DateOnly _date;

    /// <summary>
    /// Gets the date and time when the time activity was created.
    /// </summary>
    public required DateTimeOffset? Created_At
    {
        get { return _createdAt; }
        init { _createdAt = value; }
    }

    private readonly DateTimeOffset? _createdAt;

    /// <summary>
    /// Gets the date and time when the time activity was last updated.
    /// </summary>
    public required DateTimeOffset? Updated_At
    {
        get { return _updatedAt; }
        init { _updatedAt = value; }
    }

    private readonly DateTimeOffset? _updatedAt;

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Adds the description as data and shows billable and invoiced as status flags on top of
        // whatever the base record displays, so the debugger shows which entries still count
        // toward billing.
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Data
                .Add(Description)
            .Status
                .AddExpression(Billable, "billable")
            .Status
                .AddExpression(Invoiced, "invoiced");
    }

    /// <summary>
    /// Maps one reader row to a record; every required property must be set here or the initializer
    /// will not compile, so a new column means a new property and a new line below.
    /// </summary>
    private static TimeActivity? Parser(DataReaderParserContext Context)
    {
        TimeActivity result =
            new()
            {
                Id = Context.Id(),
                UserId = Context.UserId(),
                ContactId = Context.ContactId(),
                ClientId = Context.ClientId(),
                MatterId = Context.MatterId(),
                AssigneeId = Context.AssigneeId(),
                Billable = Context.TryParseBool("billable"),
                Invoiced = Context.TryParseBool("invoiced"),
                Date = Context.TryParseDateOnly("date"),
                Duration = Context.TryParseTimeSpan("duration", TimeSpanFormat.Hours),
                HourlyRate = Context.TryParseDecimal("hourly_rate"),
                Description = Context.Description(),
                Note = Context.TryParseString("notes", true),
                Created_At = Context.Created_At(),
                Updated_At = Context.Updated_At()
            };
        return result;
    }

    /// <summary>
    /// Asynchronously lists all time activity records from the external database.
    /// </summary>
    /// <param name="ConnectionString">The connection string to the external database.</param>
    /// <param name="ConnectionType">The type of database being connected to.</param>
    /// <param name="Token">A cancellation token that can be used to cancel the operation.</param>
    /// <returns>
    /// An async enumerable collection of <see cref="TimeActivity"/> records.
    /// </returns>
    public static IAsyncEnumerable<TimeActivity> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Backtick quoting of the table name is the MySQL identifier syntax, so this literal
        // assumes the legacy source speaks that dialect whatever ConnectionType is passed.
        const string command = "SELECT * FROM `time_activities`;";
        // The shared parser is typed to yield nullable records because Parser is declared to
        // return null, yet this method returns it as non-nullable TimeActivity; the returned
        // sequence is exactly what LegacyParser produces.
        IAsyncEnumerable<TimeActivity?> enumerable
            = LegacyParser.ListAsync<TimeActivity>(
                ConnectionString,
                ConnectionType,
                Parser,
                command,
                Token);
        return enumerable;
    }
}
