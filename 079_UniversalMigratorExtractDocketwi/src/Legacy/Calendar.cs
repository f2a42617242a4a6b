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
/// One row of the calendars table; Subject comes from the title column.
/// </summary>
internal record Calendar : LegacyRecord<long>
{
    #region Properties

    /// <summary>
    /// Subject
    /// </summary>
    public required string Subject { get; init; }

    /// <summary>
    /// UserId
    /// </summary>
    public required long? UserId { get; init; }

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
    /// Creates a new <see cref="Calendar"/> instance from a specified <see cref="DataReaderParserContext"/>.
    /// </summary>
    /// <param name="Context">Specifies the <see cref="DataReaderParserContext"/> to create the <see cref="Calendar"/> from.</param>
    /// <returns>Returns a new <see cref="Calendar"/> instance created from the specified <see cref="DataReaderParserContext"/>.</returns>
    private static Calendar Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.Id(),
            Subject = Context.Title(),
            UserId = Context.UserId(),
            Created_At = Context.Created_At(),
            Updated_At = Context.Updated_At()
        };

    /// <summary>
    /// Asynchronously lists all parsed objects from the connection.
    /// </summary>
    /// <param name="ConnectionString">Specifies the connection string to use.</param>
    /// <param name="ConnectionType">The connection type to create.</param>
    /// <param name="Token">Optionally specifies a <see cref="CancellationToken"/> to cancel the operation.</param>
    /// <returns>Returns an <see cref="IAsyncEnumerable{T}"/> of <see cref="Calendar"/> objects.</returns>
    /// <exception cref="ArgumentException">Throws if the connection type is not supported.</exception>
    /// <exception cref="OperationCanceledException">Thrown when the operation was cancelled.</exception>
    public static IAsyncEnumerable<Calendar> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // No filter, so every calendar row is read, including those with no user.
        const string sql = "SELECT * FROM calendars";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }

    public override string ToString()
    {
        StringBuilder builder = new();

        builder.Append("Calendar");
        builder.Append(" { ");

        // Adds the trailing space only when members were written, giving "Calendar { ... }".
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

        builder.Append("UserId = ");
        builder.Append(UserId.ToString());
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
