/*
 * Produces one Office record per distinct OFFICE value in INTAKE_LOG, with both Id and Subject set
 * to that value. ListAsync passes a fixed DISTINCT query and the static Parser to
 * LegacyParser.ListAsync. The other members add Subject to the base record's ToString, equality,
 * hashing and copying.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.TrialWorks.Legacy;
internal record Office : LegacyRecord<string>
{
    /// <inheritdoc/>
    protected override Type EqualityContract => typeof(Office);
    public required string? Subject { get;init; }
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data
            .Add(Subject);
    private static Office Parser(DataReaderParserContext Context)
    {
        // The single column is read once and used as both the string key and the display subject,
        // so two offices differ exactly when their OFFICE text differs.
        string? subject = Context.TryParseString("OFFICE", true);
        return new()
        {
            Id = subject,
            Subject = subject
        }; 
    }
    public static IAsyncEnumerable<Office> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // DISTINCT collapses office values repeated across many intake rows, so each value appears
        // once in the sequence.
        const string fbListSql = "SELECT DISTINCT OFFICE FROM INTAKE_LOG";
        return LegacyParser.ListAsync<Office>(ConnectionString, ConnectionType, Parser, fbListSql, Token);
    }
    /// <inheritdoc/>
    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append("Office");
        builder.Append(" { ");
        // PrintMembers always returns true here, so the text ends with " }", as in "Office { ...,
        // Subject = Main }".
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }
    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // Base members are written first, and ", " goes between them and Subject only when the
        // base wrote something.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append("Subject = ");
        builder.Append((object?)this.Subject);
        return true;
    }
    /// <inheritdoc/>
    public override int GetHashCode()
        => ((base.GetHashCode() * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Subject));
    /// <inheritdoc/>
    public virtual bool Equals(Office? other)
        => (object)this == other || (base.Equals(other) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Subject, other!.Subject));
    [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected Office(Office original) : base(original)
    {
        Subject = original.Subject;
    }
    /// <inheritdoc/>
    public Office()
    {
    }
}
