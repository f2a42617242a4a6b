using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

internal record RateClass : AuditRecord<long>
{
    /// <summary>
    /// Null means the source column held zero or no value.
    /// </summary>
    public required long? RateCategoryId { get;init; }
    public required long? UserCategoryId { get;init; }
    public required long? KeyFieldId { get; init; }
    public required long? UserId { get;init; }
    public required string? ReferenceCode { get; init; }
    public required string? Description { get; init; }
    /// <summary>
    /// Null when the stored date is empty or counts as old, so an open-ended range has no lower
    /// bound.
    /// </summary>
    public required DateTime? Date_From { get; init; }
    /// <summary>
    /// Null when the stored date is empty or counts as old, so an open-ended range has no upper
    /// bound.
    /// </summary>
    public required DateTime? Date_Till { get;init; }
    /// <summary>
    /// Kept as read; unlike the id columns, a zero rate stays zero rather than becoming null.
    /// </summary>
    public required decimal? HourlyRate { get; init; }
    public required long? OfficeId { get;init; }
    public required long? DepartmentId { get;init; }
    public required long? ProcessCodeId { get; init; }
    public required long? TriggerCodeId { get;init; }
    public required long? TaskCodeId { get; init; }
    public required long? TowId { get;init; }
    public required string? Notes { get; init; }
    /// <summary>
    /// The misspelled name matches FieldNames.Cateogry; renaming one without the other breaks the
    /// column lookup.
    /// </summary>
    public required string? Cateogry { get; init; }
        
    /// <summary>
    /// Maps one reader row to a record. Foreign keys read as zero become null through
    /// DefaultIsNull, so zero never reaches the new system as a key, and OldIsNull turns the date
    /// bounds to null when the stored value counts as old.
    /// </summary>
    private static RateClass Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(FieldNames.Id),
        RateCategoryId = Context.TryParseLong(FieldNames.RateCategoryID).DefaultIsNull(0),
        UserCategoryId = Context.TryParseLong(FieldNames.UserCategoryID).DefaultIsNull(0),
        KeyFieldId = Context.TryParseLong(FieldNames.KeyFieldId).DefaultIsNull(0),
        UserId = Context.TryParseLong(FieldNames.UserId).DefaultIsNull(0),
        ReferenceCode = Context.TryParseString(FieldNames.ReferenceCode),
        Description = Context.Description(FieldNames.Description),
        Date_From = Context.TryParseDateTime(FieldNames.Date_From).OldIsNull(),
            
        Date_Till = Context.TryParseDateTime(FieldNames.Date_Till).OldIsNull(),
        HourlyRate = Context.TryParseDecimal(FieldNames.HourlyRate),
        OfficeId = Context.TryParseLong(FieldNames.OfficeId).DefaultIsNull(0),
        DepartmentId = Context.TryParseLong(FieldNames.DepartmentId).DefaultIsNull(0),
        ProcessCodeId = Context.TryParseLong(FieldNames.ProcessCodeId).DefaultIsNull(0),
        TriggerCodeId = Context.TryParseLong(FieldNames.TriggerCodeId).DefaultIsNull(0),
        TaskCodeId = Context.TryParseLong(FieldNames.TaskCodeId).DefaultIsNull(0),
        TowId = Context.TryParseLong(FieldNames.TowId).DefaultIsNull(0),
        Notes = Context.TryParseString(FieldNames.Notes),
        Cateogry = Context.TryParseString(FieldNames.Cateogry),
        Created_At = Context.Created_At(FieldNames.Created_At),
        Created_By_Login = Context.Created_By(FieldNames.Created_By),
        Updated_At = Context.Updated_At(FieldNames.Updated_At),
        Updated_By_Login = Context.Updated_By(FieldNames.Updated_By),
    };

    /// <summary>
    /// Provides a method to asynchronously enumerate matching <see cref="RateClass"/> records from the choosen
    /// database.
    /// </summary>
    /// <param name="ConnectionString">The connectionstring to the sql database.</param>
    /// <param name="ConnectionType">State the type of data provider you are targeting (SQL Server, OleDB, ODBC, Oracle).</param>
    /// <param name="Token">When aborting fetching record, signal to stop fetching records.</param>
    /// <returns>Returns an async enumerable containing zero or more records.</returns>
    public static IAsyncEnumerable<RateClass> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Columns are listed explicitly so the parser's field names match what the reader returns;
        // every field the parser reads must appear here. Names are backtick-quoted, except the id,
        // so columns with awkward names still resolve.
        var SqlStatement = $"SELECT {FieldNames.Id},`{FieldNames.RateCategoryID}`,`{FieldNames.UserCategoryID}`,`{FieldNames.KeyFieldId}`,`{FieldNames.UserId}`,`{FieldNames.ReferenceCode}`,`{FieldNames.Description}`,`{FieldNames.Date_From}`,`{FieldNames.Date_Till}`,`{FieldNames.HourlyRate}`,`{FieldNames.OfficeId}`,`{FieldNames.DepartmentId}`,`{FieldNames.ProcessCodeId}`,`{FieldNames.TriggerCodeId}`,`{FieldNames.TaskCodeId}`,`{FieldNames.TowId}`,`{FieldNames.Notes}`,`{FieldNames.Cateogry}`,`{FieldNames.Created_At}`,`{FieldNames.Created_By}`,`{FieldNames.Updated_At}`,`{FieldNames.Updated_By}` FROM {FieldNames.TableName}";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlStatement, Token);
    }

    /// <summary>
    /// Written out to keep the record-style "RateClass { ... }" output; the space before the
    /// closing brace appears only when PrintMembers wrote something.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("RateClass");
        builder.Append(" {");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// The separator is added only when the base printed audit members, so the output never begins
    /// with a stray comma. Returns true because members are always written after that.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append($"{nameof(RateCategoryId)} = ");
        // ToString on a null nullable gives an empty string, so null values print as "Name = ".
        builder.Append(RateCategoryId.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(UserCategoryId)} = ");
        builder.Append(UserCategoryId.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(KeyFieldId)} = ");
        builder.Append(KeyFieldId.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(UserId)} = ");
        builder.Append(UserId.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(ReferenceCode)} = ");
        builder.Append(ReferenceCode);
        builder.Append(", ");
        builder.Append($"{nameof(Description)} = ");
        builder.Append(Description);
        builder.Append(", ");
        builder.Append($"{nameof(Date_From)} = ");
        builder.Append(Date_From.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(Date_Till)} = ");
        builder.Append(Date_Till.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(HourlyRate)} = ");
        builder.Append(HourlyRate.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(OfficeId)} = ");
        builder.Append(OfficeId.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(DepartmentId)} = ");
        builder.Append(DepartmentId.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(ProcessCodeId)} = ");
        builder.Append(ProcessCodeId.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(TriggerCodeId)} = ");
        builder.Append(TriggerCodeId.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(TaskCodeId)} = ");
        builder.Append(TaskCodeId.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(TowId)} = ");
        builder.Append(TowId.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(Notes)} = ");
        builder.Append(Notes);
        builder.Append(", ");
        builder.Append($"{nameof(Cateogry)} = ");
        builder.Append(Cateogry);
        return true;
    }
}

internal record RateClassCategory : AuditRecord<long>
{
    public required string? ReferenceCode { get;init; }
    public required string? Description { get;init; }

    /// <summary>
    /// The id comes from the id column that ListAsync selects, so category rows can be joined to
    /// RateClass.RateCategoryId.
    /// </summary>
    private static RateClassCategory Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(FieldNames.Id),
        ReferenceCode = Context.TryParseString(FieldNames.ReferenceCode),
        Description = Context.Description(FieldNames.Description),
        Created_At = Context.Created_At(FieldNames.Created_At),
        Created_By_Login = Context.Created_By(FieldNames.Created_By),
        Updated_At = Context.Updated_At(FieldNames.Updated_At),
        Updated_By_Login = Context.Updated_By(FieldNames.Updated_By),
    };

    /// <summary>
    /// Provides a method to asynchronously enumerate matching <see cref="RateClassCategory"/> records from the choosen
    /// database.
    /// </summary>
    /// <param name="ConnectionString">The connectionstring to the sql database.</param>
    /// <param name="ConnectionType">State the type of data provider you are targeting (SQL Server, OleDB, ODBC, Oracle).</param>
    /// <param name="Token">When aborting fetching record, signal to stop fetching records.</param>
    /// <returns>Returns an async enumerable containing zero or more records.</returns>
    public static IAsyncEnumerable<RateClassCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var SqlStatement = $"SELECT {FieldNames.Id},`{FieldNames.ReferenceCode}`,`{FieldNames.Description}`,`{FieldNames.Created_At}`,`{FieldNames.Created_By}`,`{FieldNames.Updated_At}`,`{FieldNames.Updated_By}` FROM {FieldNames.TableName}";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlStatement, Token);
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("RateClassCategory");
        builder.Append(" {");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Only the category's own fields are added; audit fields come from the base.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append($"{nameof(ReferenceCode)} = ");
        builder.Append(ReferenceCode);
        builder.Append(", ");
        builder.Append($"{nameof(Description)} = ");
        builder.Append(Description);
        return true;
    }
}

/// <summary>
/// State has no members of its own, so its output is the base members only.
/// </summary>
internal record State : CustomPresetBase
{
    /// <summary>
    /// The reference code and description are read under the column names the select below returns.
    /// </summary>
    private static State Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(FieldNames.StateID),
        ReferenceCode = Context.ReferenceCode("Reference_code"),
        Description = Context.Description(),
    };

    /// <summary>
    /// Provides a method to asynchronously enumerate matching <see cref="State"/> records from the choosen
    /// database.
    /// </summary>
    /// <param name="ConnectionString">The connectionstring to the sql database.</param>
    /// <param name="ConnectionType">State the type of data provider you are targeting (SQL Server, OleDB, ODBC, Oracle).</param>
    /// <param name="Token">When aborting fetching record, signal to stop fetching records.</param>
    /// <returns>Returns an async enumerable containing zero or more records.</returns>
    public static IAsyncEnumerable<State> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Only US states are returned, ordered by id so runs give a stable sequence. Column names
        // are fixed here rather than taken from FieldNames.
        var SqlStatement = $"SELECT State_ID,Reference_code,Description FROM tblState  WHERE Country=\"USA\" ORDER BY State_ID";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlStatement, Token);
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("State");
        builder.Append(" {");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Delegates wholly, so the separator rule in ToString follows whatever the base prints.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
}
