/*
 * Streams rate classes from mat_rateclass as Entity records keyed by Int64. Each record carries an
 * active flag, a display number, a subject and audit values. ListAsync sends the SELECT and Parser
 * to LegacyParser.ListAsync. The overridden PrintMembers appends the three own properties after
 * the base ones, and ToString uses that text.
 */
using UniversalMigrator.Storage.Legacy;
#nullable enable
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record RateClass: Entity<Int64>
{
    public required Boolean IsActive
    {
        get;
        init;
    }

    public required String DisplayNumber
    {
        get;
        init;
    }

    public required String Subject
    {
        get;
        init;
    }

    /// <summary>
    /// Shows Subject as the data part of the debugger display.
    /// </summary>
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Subject);
    }

    #region Deserialization

    /// <summary>
    /// The Code column is stored as DisplayNumber and the Description column as Subject, so the
    /// property names do not follow the source columns.
    /// </summary>
    private static RateClass Parser(DataReaderParserContext Context)
    {
        return new RateClass
        {
            Id = Context.Id(ColumnDefinitions.Id),
            DisplayNumber = Context.ReferenceCode(ColumnDefinitions.Code),
            Subject = Context.Description(ColumnDefinitions.Description),
            IsActive = Context.IsActive(ColumnDefinitions.IsActive),
            Created_At = Context.Created_At(ColumnDefinitions.Created),
            Updated_At = Context.Updated_At(ColumnDefinitions.Updated),
            Created_By = Context.Created_By(ColumnDefinitions.CreatedBy),
            Updated_By = Context.Updated_By(ColumnDefinitions.UpdatedBy)
        };
    }

    public new static IAsyncEnumerable<RateClass> ListAsync(String ConnectionString,
        DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The select order differs from Parser's order of reads.
        var Sql = $"""
                                          Select  {ColumnDefinitions.Id},
                                                  {ColumnDefinitions.Code},
                                                  {ColumnDefinitions.Description},
                                                  {ColumnDefinitions.IsActive},
                                                  {ColumnDefinitions.Created},
                                                  {ColumnDefinitions.Updated},
                                                  {ColumnDefinitions.CreatedBy},
                                                  {ColumnDefinitions.UpdatedBy}
                                          From mat_rateclass
                   """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
    }

    #endregion

    public override String ToString()
    {
        var builder = new StringBuilder();
        builder.Append($"{nameof(RateClass)} ");
        builder.Append("{ ");
        if (this.PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Writes the base members, a comma only if the base wrote any, then IsActive, DisplayNumber
    /// and Subject. For example, when the base writes nothing and the values are true, "A1" and
    /// "Standard", it gives "IsActive = True, DisplayNumber = A1, Subject = Standard". It always
    /// returns true, so ToString always adds the space before "}".
    /// </summary>
    protected override Boolean PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append($"{nameof(IsActive)} = ");
        builder.Append(this.IsActive);
        builder.Append(", ");
        builder.Append($"{nameof(DisplayNumber)} = ");
        builder.Append(this.DisplayNumber);
        builder.Append(", ");
        builder.Append($"{nameof(Subject)} = ");
        builder.Append(this.Subject);
        return true;
    }
}
