namespace UniversalMigrator.Extract.Omega.Legacy;

using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// <para>
/// Represents a parser for Omega financial types.
/// </para>
/// <list type="bullet">
/// <item><description>A</description></item>
/// <item><description>L</description></item>
/// <item><description>E</description></item>
/// <item><description>I</description></item>
/// <item><description>X</description></item>
/// </list>
/// </summary>
internal static class BankAccountTypes
{
    /// <summary>
    /// Parses an input expression and returns a <see cref="BankAccountType"/>.
    /// </summary>
    public static BankAccountType Parse(string Input)
    {
        // Null input and any code outside the five known letters both map to Unknown, so parsing
        // never throws on unexpected data.
        var Result = BankAccountType.Unknown;
        if (Input is not null)
        {
            // Matching is exact and case-sensitive: "a" or "A " with padding falls through to
            // Unknown.
            Result = Input switch
            {
                "A" => BankAccountType.A,
                "L" => BankAccountType.L,
                "E" => BankAccountType.E,
                "I" => BankAccountType.I,
                "X" => BankAccountType.X,
                _ => BankAccountType.Unknown
            };
        }
        return Result;
    }

}

/// <summary>
/// General Ledger Chart of Accounts.
/// </summary>
internal partial record GLChartOfAccount : LegacyRecord<string>
{
    private readonly string referenceCode;
    private readonly string subject;
    private readonly BankAccountType accountType;
    private readonly bool isActive;
    private readonly bool isCheckingAccount;

    public required string ReferenceCode { get => referenceCode; init => referenceCode = value; }

    public required string Subject { get => subject; init => subject = value; }

    public required BankAccountType AccountType { get => accountType; init => accountType = value; }

    public required bool IsActive { get => isActive; init => isActive = value; }

    public required bool IsCheckingAccount { get => isCheckingAccount; init => isCheckingAccount = value; }

    /// <summary>
    /// Get a descriptive text to identify the instance in a debugger context.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject);

    /// <summary>
    /// Parses a <see cref="DataReaderParserContext"/> and returns a <see cref="GLChartOfAccount"/> instance.
    /// </summary>
    private static GLChartOfAccount Parser(DataReaderParserContext Context)
    {
        // The raw code is read first so it can be mapped through BankAccountTypes.Parse; an
        // unrecognised or missing code becomes Unknown instead of failing the row.
        var fAccountType = Context.TryParseString(columns[ColumnAccountType], true);
        return new()
        {
            Id = Context.TryParseString(columns[ColumnId], true),
            ReferenceCode = Context.TryParseString(columns[ColumnReferenceCode], true),
            Subject = Context.TryParseString(columns[ColumnSubject], true),
            AccountType = BankAccountTypes.Parse(fAccountType),
            IsActive = Context.TryParseBoolYN(columns[ColumnIsActive]),
            IsCheckingAccount = Context.TryParseBoolYN(columns[ColumnIsCheckingAccount])
        };
    }

    /// <summary>
    /// Executes the specified SQL statement and parses the contents using a <see cref="DataReaderParserContext"/>.
    /// </summary>
    public static IAsyncEnumerable<GLChartOfAccount> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var columnsCsv = columns.ToColumnNames(EscapeMode);
        // Only the fixed table name and the escaped column list go into the statement, so the SQL
        // text does not depend on caller input.
        var sqlStatement = $"SELECT {columnsCsv} FROM GL_Chart_of_Accounts";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sqlStatement, Token);
    }

    /// <summary>
    /// Get a string that represents the current object.
    /// </summary>
    public override string ToString()
    {
        var Builder = new StringBuilder();
        Builder.Append(nameof(GLChartOfAccount));
        Builder.Append(" { ");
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
        // The base members are written first, and the comma is added only when the base wrote
        // something.
        var VTable = base.PrintMembers(builder);
        if (VTable)
        {
            builder.Append(", ");
        }
        builder.Append("ReferenceCode = ");
        builder.Append(ReferenceCode);
        builder.Append(", Subject = ");
        builder.Append(Subject);
        builder.Append(", AccountType = ");
        // AccountType prints its enum name, so Unknown shows up for codes that did not parse.
        builder.Append(AccountType.ToString());
        builder.Append(", IsActive = ");
        builder.Append(IsActive.ToString());
        builder.Append(", IsCheckingAccount = ");
        builder.Append(IsCheckingAccount.ToString());
        return true;
    }
}

/// <summary>
/// General Ledger Transaction
/// </summary>
internal partial record GLTransaction : LegacyRecord<string>
{
    private readonly string categoryId;
    private readonly decimal? currentBalance;
    private readonly decimal? currentMonthActivity;
    private readonly string subject;

    public required string CategoryId { get => categoryId; init => categoryId = value; }

    public required decimal? CurrentBalance { get => currentBalance; init => currentBalance = value; }

    public required decimal? CurrentMonthActivity { get => currentMonthActivity; init => currentMonthActivity = value; }

    public required string Subject { get => subject; init => subject = value; }

    /// <summary>
    /// Get a descriptive text to identify the instance in a debugger context.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject);

    /// <summary>
    /// Parses a <see cref="DataReaderParserContext"/> and returns a <see cref="GLTransaction"/> instance.
    /// </summary>
    private static GLTransaction Parser(DataReaderParserContext Context)
    {
        // The table has no primary key, so the reference code serves as both Id and CategoryId;
        // duplicate reference codes give records with the same Id.
        var fReferenceCode = Context.TryParseString(columns[ColumnReferenceCode], true);
        return new()
        {
            Id = fReferenceCode, // NOTE: No Primary Key
            CategoryId = fReferenceCode,
            CurrentBalance = Context.TryParseDecimal(columns[ColumnCurrentBalance]).ZeroIsNull(),
            CurrentMonthActivity = Context.TryParseDecimal(columns[ColumnCurrentMonthActivity]).ZeroIsNull(),
            Subject = Context.TryParseString(columns[ColumnSubject], true)
        };
    }

    /// <summary>
    /// Executes the specified SQL statement and parses the contents using a <see cref="DataReaderParserContext"/>.
    /// </summary>
    public static IAsyncEnumerable<GLTransaction> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var columnsCsv = columns.ToColumnNames(EscapeMode);
        var sqlStatement = $"SELECT {columnsCsv} FROM GL_Typical_Transaction_History";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sqlStatement, Token);
    }

    /// <summary>
    /// Get a string that represents the current object.
    /// </summary>
    public override string ToString()
    {
        var Builder = new StringBuilder();
        Builder.Append(nameof(GLTransaction));
        Builder.Append(" { ");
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
        if (VTable)
        {
            builder.Append(", ");
        }
        builder.Append("CategoryId = ");
        builder.Append(CategoryId);
        builder.Append(", CurrentBalance = ");
        // A null amount prints as an empty string, so "CurrentBalance = ," means zero or missing.
        builder.Append(CurrentBalance.ToString());
        builder.Append(", CurrentMonthActivity = ");
        builder.Append(CurrentMonthActivity.ToString());
        builder.Append(", Subject = ");
        builder.Append(Subject);
        return true;
    }
}
