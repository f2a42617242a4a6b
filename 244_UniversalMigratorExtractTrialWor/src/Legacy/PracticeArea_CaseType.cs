/*
 * Reads each CASETYPE_TABLE row into a PracticeArea_CaseType record keyed by the PRACTICE_CODES
 * string, with DESCRIPTION as its Subject. ListAsync sends a fixed two-column query with the
 * static Parser to LegacyParser.ListAsync. ToString, PrintMembers, Equals, GetHashCode and the
 * copy constructor extend the base record's members with Subject alone.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.TrialWorks.Legacy;
internal record PracticeArea_CaseType : LegacyRecord<string>
{
    /// <inheritdoc/>
    protected override Type EqualityContract => typeof(PracticeArea_CaseType);
    public required string? Subject { get;init; }
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data
            .Add(Subject);
    /// <summary>
    /// Id is read through Context.IdString and Subject through Context.Description rather than
    /// TryParseString. Whatever rules those two helpers apply therefore govern this record, not the
    /// ones Office uses.
    /// </summary>
    private static PracticeArea_CaseType Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.IdString("PRACTICE_CODES"),
            Subject = Context.Description("DESCRIPTION")
        };
    public static IAsyncEnumerable<PracticeArea_CaseType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The aliases repeat the column names because Parser looks columns up by exactly these
        // names. The space after DESCRIPTION keeps it apart from FROM. With no WHERE clause, every
        // case type row is returned.
        const string fbListSql = ""
            + "SELECT "
            + " PRACTICE_CODES     as PRACTICE_CODES , "
            + " DESCRIPTION        as DESCRIPTION "
            + ""
            + "FROM "
            + " CASETYPE_TABLE"
            ;
        return LegacyParser.ListAsync<PracticeArea_CaseType>(ConnectionString, ConnectionType, Parser, fbListSql, Token);
    }
    /// <inheritdoc/>
    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append("PracticeArea_CaseType");
        builder.Append(" { ");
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
        // Base members come first, and ", " is added only when the base wrote any. Subject is then
        // appended, and a null appends nothing.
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
    public virtual bool Equals(PracticeArea_CaseType? other)
        => (object)this == other || (base.Equals(other) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Subject, other!.Subject));
    /// <summary>
    /// SetsRequiredMembers lets with-expressions use this copy constructor without setting the
    /// required Subject again, and Subject is copied from original after base(original) runs.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected PracticeArea_CaseType(PracticeArea_CaseType original) : base(original)
    {
        Subject = original.Subject;
    }
    /// <inheritdoc/>
    public PracticeArea_CaseType()
    {
    }
}
