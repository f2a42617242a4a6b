namespace UniversalMigrator.Extract.Omega.Legacy;

using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using CancellationToken = System.Threading.CancellationToken;

/// <summary>
/// Expense Activity Template.
/// </summary>
internal partial record ExpenseActivityTemplate : LegacyRecord<string>
{
    private readonly string referenceCode;
    private readonly string description;

    public required string ReferenceCode { get => referenceCode; init => referenceCode = value; }

    public required string Description { get => description; init => description = value; }

    /// <summary>
    /// Get a descriptive text to identify the instance in a debugger context.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Description);

    /// <summary>
    /// Parses a <see cref="DataReaderParserContext"/> and returns a <see cref="ExpenseActivityTemplate"/> instance.
    /// </summary>
    private static ExpenseActivityTemplate Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseString(columns[ColumnId], true),
            ReferenceCode = Context.TryParseString(columns[ColumnReferenceCode], true),
            Description = Context.TryParseString(columns[ColumnDescription], true)
        };

    /// <summary>
    /// Executes the specified SQL statement and parses the contents using a <see cref="DataReaderParserContext"/>.
    /// </summary>
    public static IAsyncEnumerable<ExpenseActivityTemplate> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var columnsCsv = columns.ToColumnNames(EscapeMode);
        // The table name is fixed and only the column list is built, from the shared column
        // definitions escaped with EscapeMode, so no caller input reaches the SQL text.
        var sqlStatement = $"SELECT {columnsCsv} FROM Effective_Expense_Account_Name";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sqlStatement, Token);
    }

    /// <summary>
    /// Get a string that represents the current object.
    /// </summary>
    public override string ToString()
    {
        var Builder = new StringBuilder();
        Builder.Append("ExpenseActivityTemplate");
        Builder.Append(" { ");
        // A true result means members were written, so a space separates them from the closing
        // brace; an empty member list yields "ExpenseActivityTemplate { }".
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }
        Builder.Append('}');
        return Builder.ToString();
    }

    /// <summary>
    /// Adds the type-specific members of this instance to the supplied string builder.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        var VTable = base.PrintMembers(builder);
        // The base writes its own members first; the comma is added only when it wrote any, so the
        // output never starts with a stray separator.
        if (VTable)
        {
            builder.Append(", ");
        }
        builder.Append("ReferenceCode = ");
        builder.Append(ReferenceCode);
        builder.Append(", Description = ");
        builder.Append(Description);
        // Always true because ReferenceCode and Description are always written, which tells
        // ToString to add the trailing space.
        return true;
    }
}
