/*
 * Maps each legacy row from the SELECT_Active query to a ContactRole holding a long id and a
 * description stored as Subject, streamed through LegacyParser by ListAsync.
 */
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dravonix.Legacy;

internal record ContactRole : LegacyRecord<long>
{
    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);

    /// <summary>
    /// Both values come from context helpers, RecordId and Description, rather than from named
    /// keys.
    /// </summary>
    private static ContactRole Parser(DataReaderParserContext Context)
        => new ContactRole()
        {
            Id = Context.RecordId(), // REC_ID
            Subject = Context.Description(), // DESCRIPTION
        };

    /// <summary>
    /// Only picks the query and hands Parser to LegacyParser.
    /// </summary>
    public static IAsyncEnumerable<ContactRole> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Query = ContactRoleExtractionRules.SELECT_Active;
        return LegacyParser.ListAsync<ContactRole>(ConnectionString, ConnectionType, Parser, Query, Token);
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(ContactRole));
        builder.Append(" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Appends the base members, then Subject; returning true makes ToString add a space before the
    /// brace, e.g. "ContactRole { ..., Subject = Partner }".
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append(FormattableString.Invariant($"{nameof(Subject)} = "));
        builder.Append(Subject);
        return true;
    }
}
