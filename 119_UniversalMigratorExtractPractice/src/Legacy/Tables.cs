using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

// ***

/// <summary>Each audit record has these columns.</summary>
internal record AuditRecord<TKey> : LegacyRecord<TKey>
{
    /// <summary>
    /// Every audit record fills these five columns through the same context helpers, so each table
    /// read here must have them.
    /// </summary>
    public required string? Created_By_UserName { get; init; }
    public required DateTime? Created_At { get; init; }
    public required string? Updated_By_UserName { get; init; }
    public required DateTime? Updated_At { get; init; }
    public required string? UniqueId { get; init; }
}

// ***

/// <summary>Stores the bank account details.</summary>
internal record Account : AuditRecord<long>
{
    /// <summary>This is different to the default account receivable name.</summary>
    public required string? Subject { get; init; }

    /// <summary>
    /// Holds the key of the matching AccountCategory row, whose Id is read from the column of the
    /// same spelling.
    /// </summary>
    public required long AccountCategtoryId { get; init; }

    /// <summary>Actual bank the account is with.</summary>
    public required string? BankName { get; init; }

    /// <summary>This is three digit code for use the check book. Optional value.</summary>
    public required string? BankBsb { get; init; }

    /// <summary>This is account number which starts with 6-8 digit. Optional value.</summary>
    public required string? BankAccountNumber { get; init; }

    /// <summary>This is account name provided by bank. Optional value.</summary>
    public required string? BankAccountName { get; init; }

    public required bool IsDeleted { get; init; }

    public required string? Description { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject).Status.IsDeleted(IsDeleted);

    /// <summary>
    /// Maps columns by name, so renaming a column in the database breaks this parser. The column is
    /// spelt "AccountCategtoryId" here and in the property name; both must keep that spelling to
    /// match.
    /// </summary>
    private static Account Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong("Account_id"),
            AccountCategtoryId = Context.TryParseLong("AccountCategtoryId"),
            Subject = Context.TryParseString("Subject"),
            Description = Context.Notes("Notes"),
            IsDeleted = Context.IsDeleted("is_deleted"),
            BankName = Context.TryParseString("BankName"),
            BankBsb = Context.TryParseString("BankBsb"),
            BankAccountNumber = Context.TryParseString("BankAccountNumber"),
            BankAccountName = Context.TryParseString("BankAccountName"),
            UniqueId = Context.UniqueId(),
            Created_At = Context.CreatedOn(),
            Updated_At = Context.LastUpdatedOn(),
            Created_By_UserName = Context.CreatedBy(),
            Updated_By_UserName = Context.LastUpdatedBy(),
        };

    /// <summary>
    /// Reads every row of the table, deleted rows included; callers filter on IsDeleted when
    /// needed.
    /// </summary>
    public static IAsyncEnumerable<Account> ListAsync ( string ConnectionString , DatabaseConnectionType ConnectionType , CancellationToken Token = default )
    {
        // The table name comes from nameof, so renaming this record changes the table queried.
        var Query = $"""

                     SELECT * FROM [dbo].[{nameof(Account)}]
                     """;
        return LegacyParser.ListAsync(ConnectionString , ConnectionType , Parser , Query , Token);
    }
}

// ***

/// <summary>ACCOUNT CATEGORIES</summary>
/// <remarks>The account category is to group the account from the account table . Example account are Trust account, Operating account, Policies account have
/// category as member account.</remarks>
internal record AccountCategory : AuditRecord<long>
{
    public required string? Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    private static AccountCategory Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong("AccountCategtoryId"),
            Subject = Context.TryParseString("Subject"),
            UniqueId = Context.UniqueId(),
            Created_At = Context.CreatedOn(),
            Updated_At = Context.LastUpdatedOn(),
            Created_By_UserName = Context.CreatedBy(),
            Updated_By_UserName = Context.LastUpdatedBy(),
        };

    public static IAsyncEnumerable<AccountCategory> ListAsync ( string ConnectionString , DatabaseConnectionType ConnectionType , CancellationToken Token = default )
    {
        // The table name comes from nameof, so renaming this record changes the table queried.
        var Query = $"""

                     SELECT * FROM [dbo].[{nameof(AccountCategory)}]
                     """;
        return LegacyParser.ListAsync(ConnectionString , ConnectionType , Parser , Query , Token);
    }
}

// ***

/// <summary>All addresses from a client and suppliers, it also store the contact information which associated
/// with the StanderdAddress table.</summary>
internal record Addresses : AuditRecord<long>
{
    public required long EntityId { get; init; }

    /// <summary>Optional attention to name, person's name</summary>
    public required string? AttentionTo { get; init; }

    /// <summary>Each address line is defined as follows: <br/> Address Line 1: this is for aprtement/unit <br/> Address Line 2:
    /// this is street number <br/> Address Line 3: this is street name <br/>Address Line 4: <p>this is line 4 of the address line</p></summary>
    public required ImmutableArray<string> Streets { get; init; }

    public required string? City { get; init; }

    public required string? Region { get; init; }

    public required string? Country { get; init; }

    public required string? PostalCode { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Streets);

    private static Addresses Parser(DataReaderParserContext Context)
    {
        // Splits the single Address column into lines, drops repeated lines, then drops blank
        // ones. For example "Unit 2\n\n10 High St\nUnit 2" becomes ["Unit 2", "10 High St"].
        // Distinct runs before the blank filter, so a line repeated with different spacing is kept
        // twice.
        var Lines = Context
            .TryParseString("Address")
            .SplitLine()
            .Distinct()
            .WhereIsNotBlank()
            .ToImmutableArray();
        // The Id comes from the "Standard_Addresses_id" column, not from a column named after this
        // table.
        return new Addresses()
        {
            Id = Context.TryParseLong("Standard_Addresses_id"),
            EntityId = Context.TryParseLong("entity_id"),
            AttentionTo = Context.TryParseString("attention_to"),
            Streets = Lines,
            City = Context.TryParseString("Locality"),
            Region = Context.TryParseString("State"),
            PostalCode = Context.TryParseString("Postal_Code"),
            Country = Context.TryParseString("Country"),
            UniqueId = Context.UniqueId(),
            Created_At = Context.CreatedOn(),
            Updated_At = Context.LastUpdatedOn(),
            Created_By_UserName = Context.CreatedBy(),
            Updated_By_UserName = Context.LastUpdatedBy(),
        };
    }

    public static IAsyncEnumerable<Addresses> ListAsync ( string ConnectionString , DatabaseConnectionType ConnectionType , CancellationToken Token = default )
    {
        // The table name comes from nameof, so the record keeps the plural name Addresses to match
        // the table.
        var Query = $"""

                     SELECT * FROM [dbo].[{nameof(Addresses)}]
                     """;
        return LegacyParser.ListAsync(ConnectionString , ConnectionType , Parser , Query , Token);
    }
}

// ***
