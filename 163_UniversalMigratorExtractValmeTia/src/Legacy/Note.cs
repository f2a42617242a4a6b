/*
 * Reads tblNotes into Note records that hold the note text together with a parent key and a user
 * key, all kept as strings. ListAsync hands its SELECT and Parser to the inherited ListAsync. The
 * query aliases NoteId to Id and Note to Content so that Parser can look every column up by nameof
 * of the matching property. The debugger view shows only the note text, while ToString lists
 * Content, ParentId and UserId after the base members.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Legacy;

internal record Note : LegacyRecord<String>
{
    public required String Content { get; init; }
    public required String ParentId { get; init; }
    public required String UserId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Content);

    /// <summary>
    /// Each property is filled by a separate lookup by name, so the aliases in the SELECT below
    /// decide which column feeds Id and Content.
    /// </summary>
    private static Note Parser(DataReaderParserContext Context)
    => new()
    {
        Id = Context.TryParseString(nameof(Id), true),
        ParentId = Context.TryParseString(nameof(ParentId), true),
        UserId = Context.TryParseString(nameof(UserId), true),
        Content = Context.TryParseString(nameof(Content), true)
    };

    public static IAsyncEnumerable<Note> ListAsync
        (
            String ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default
        )
    {
        var SQL = $@"
SELECT
    NoteId AS Id,
    ParentId,
    UserId,
    Note AS Content
FROM
    tblNotes
";

        return ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }

    public override string ToString()
    {
        StringBuilder Builder = new();

        Builder.Append(nameof(Note));
        Builder.Append(" { ");
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }
        Builder.Append('}');

        return Builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // A comma follows only when the base wrote members, which keeps "Note { Content = ... }"
        // free of a leading separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        // The members print in the order Content, ParentId, UserId rather than in declaration
        // order.
        builder.Append(nameof(Content));
        builder.Append(" = ");
        builder.Append(Content);
        builder.Append(", ");
        builder.Append(nameof(ParentId));
        builder.Append(" = ");
        builder.Append(ParentId);
        builder.Append(", ");
        builder.Append(nameof(UserId));
        builder.Append(" = ");
        builder.Append(UserId);
        return true;
    }
}
