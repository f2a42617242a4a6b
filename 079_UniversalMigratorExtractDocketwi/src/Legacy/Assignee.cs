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
/// One row of internal_staff_assignments, linking a user to a parent record named by a type string
/// and an id.
/// </summary>
internal record Assignee : LegacyRecord<long>
{
    #region Properties

    public required long UserId { get; init; }

    /// <summary>
    /// Holds the assignable_type text, which says what kind of record ParentId points at; it is
    /// parsed as required, so it is never null here.
    /// </summary>
    public required string ParentType { get; init; }

    /// <summary>
    /// Only meaningful together with ParentType, since the same id can belong to different parent
    /// tables.
    /// </summary>
    public required long ParentId { get; init; }

    public required DateTimeOffset? Created_At { get; init; }

    public required DateTimeOffset? Updated_At { get; init; }

    #endregion

    #region Methods

    /// <summary>
    /// The debugger shows the user id as data and the parent as a "type = id" pair at the end.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
               .Data
                   .AddExpression(UserId, static Id => Id)
               .Postfix
                   .AddNameValue(ParentType, ParentId);

    /// <summary>
    /// Creates a new <see cref="Assignee"/> instance from a specified <see cref="DataReaderParserContext"/>.
    /// </summary>
    /// <param name="Context">Specifies the <see cref="DataReaderParserContext"/> to create the <see cref="Assignee"/> from.</param>
    /// <returns>Returns a new <see cref="Assignee"/> instance created from the specified <see cref="DataReaderParserContext"/>.</returns>
    private static Assignee Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.Id(),
            UserId = Context.TryParseLong("assignee_id"),
            ParentType = Context.TryParseString("assignable_type", required:true),
            ParentId = Context.TryParseLong("assignable_id"),
            Created_At = Context.Created_At(),
            Updated_At = Context.Updated_At()
        };

    /// <summary>
    /// Asynchronously lists all parsed objects from the connection.
    /// </summary>
    /// <param name="ConnectionString">Specifies the connection string to use.</param>
    /// <param name="ConnectionType">The connection type to create.</param>
    /// <param name="Token">Optionally specifies a <see cref="CancellationToken"/> to cancel the operation.</param>
    /// <returns>Returns an <see cref="IAsyncEnumerable{T}"/> of <see cref="Assignee"/> objects.</returns>
    /// <exception cref="ArgumentException">Throws if the connection type is not supported.</exception>
    /// <exception cref="OperationCanceledException">Thrown when the operation was cancelled.</exception>
    public static IAsyncEnumerable<Assignee> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Reads every column so the parser can pick fields by name; column order does not matter.
        const string sql
            =
            """
            SELECT *
            FROM internal_staff_assignments
            """;

        // Rows are streamed lazily, so nothing is read until the sequence is enumerated.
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

        builder.Append("Assignee");
        builder.Append(" { ");

        // Adds the trailing space only when members were written, giving "Assignee { ... }".
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // Separates the base members from this record's members only when the base wrote
        // something.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("UserId = ");
        builder.Append(UserId.ToString());
        builder.Append(", ");

        builder.Append("ParentType = ");
        builder.Append(ParentType);
        builder.Append(", ");

        builder.Append("ParentId = ");
        builder.Append(ParentId.ToString());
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
