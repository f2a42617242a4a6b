/*
 * Maps rows of the legacy user_info table into immutable User records and lists them
 * asynchronously. ListAsync sends a select-all query through LegacyParser with Parser as the
 * per-row mapper, and the other members hand-write record formatting, hashing and equality over
 * the four user fields on top of the base record.
 */
using System;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FenteniaAccounting.Legacy;

internal record User : LegacyRecord<long>
{
    public required string FirstName { get; init; }

    public required string LastName { get; init; }

    public required string Initials { get; init; }

    public required bool IsActive { get; init; }

    /// <summary>
    /// Adds first and last name to the debugger display data and shows IsActive as the enabled
    /// status.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return
            base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(FirstName, LastName)
            .Status.IsEnabled(IsActive)
            ;
    }

    /// <summary>
    /// Reads gl_id, first_name, last_name, user_ini and active from the current row, as the row
    /// mapper for LegacyParser.ListAsync.
    /// </summary>
    static User Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong("gl_id"),
            FirstName = Context.TryParseString("first_name", true),
            LastName = Context.TryParseString("last_name", true),
            Initials = Context.TryParseString("user_ini", true),
            IsActive = Context.TryParseBool("active"),
        };
    }

    public static IAsyncEnumerable<User> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
        )
    {
        // Selects every column, and Parser picks the ones it needs by name.
        var CommandText =
            @"
SELECT
    *
FROM
    user_info
"
            ;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
    }

    /// <inheritdoc/>
    public override string ToString()
    {
        StringBuilder buffer = new();

        buffer.Append(@"User");
        buffer.Append(@" { ");

        // PrintMembers here always returns true, so the output is always "User { members }" with a
        // space before the closing brace.
        if (PrintMembers(buffer))
        {
            buffer.Append(' ');
        }

        buffer.Append('}');

        return buffer.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // Base members come first, followed by a comma only when the base wrote something, e.g.
        // "..., First Name = Ann, Last Name = Lee, Initials = AL, Is Active = True".
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(@"First Name = ");
        builder.Append((object?)FirstName);
        builder.Append(@", Last Name = ");
        builder.Append((object?)LastName);
        builder.Append(@", Initials = ");
        builder.Append((object?)Initials);
        builder.Append(@", Is Active = ");
        builder.Append(IsActive.ToString());

        return true;
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
        // Folds the base hash and each field in declaration order as h * -1521134295 + fieldHash,
        // so records equal under Equals hash alike.
        return (((((base.GetHashCode() * -1521134295) + EqualityComparer<string>.Default.GetHashCode(FirstName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(LastName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Initials)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsActive));
    }

    /// <inheritdoc/>
    public virtual bool Equals(User? other)
    {
        // Reference equality short-circuits. Otherwise the base must agree and all four fields
        // must match under the default comparers.
        return (object)this == other || (base.Equals(other) && EqualityComparer<string>.Default.Equals(FirstName, other.FirstName) && EqualityComparer<string>.Default.Equals(LastName, other.LastName) && EqualityComparer<string>.Default.Equals(Initials, other.Initials) && EqualityComparer<bool>.Default.Equals(IsActive, other.IsActive));
    }
}
