/*
 * Reads four lookup tables of preset values, each into its own record type derived from
 * CustomPresetBase. Each type pairs a private Parser, which maps one row to a record, with a
 * static ListAsync that passes that Parser and its table name to LegacyParser.ListAsync. The base
 * record holds the reference code and description shared by all four and builds their debugger
 * display text. The types differ only in table name, in which columns feed the code and
 * description, and in the extra creation time kept for departments.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

internal abstract record CustomPresetBase : LegacyRecord<long>
{
    public required string Description { get; init; }

    public required string ReferenceCode { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Prefix.Add(ReferenceCode).Data.Add(Description);
}

internal record CustomPresetBillingCycle : CustomPresetBase
{
    // ReSharper disable once MemberHidesStaticFromOuterClass
    private static CustomPresetBillingCycle Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong("CUSTOMID"),
            ReferenceCode = Context.ReferenceCode("REFERENCECODE"),
            Description = Context.Description(),
        };

    public static IAsyncEnumerable<CustomPresetBillingCycle> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string Table = "CUSTOMPRESETBILLINGCYCLE";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Table, Token);
    }
}

internal record CustomPresetCurrency : CustomPresetBase
{
    // ReSharper disable once MemberHidesStaticFromOuterClass
    private static CustomPresetCurrency Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong("CUSTOMID"),
            ReferenceCode = Context.ReferenceCode("REFERENCECODE"),
            Description = Context.Description(),
        };

    public static IAsyncEnumerable<CustomPresetCurrency> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string Table = "CUSTOMPRESETCURRENCY";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Table, Token);
    }
}

internal record CustomPresetDepartment : CustomPresetBase
{
    // ReSharper disable once MemberHidesStaticFromOuterClass
    private static CustomPresetDepartment Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong("CUSTOMID"),
            ReferenceCode = Context.ReferenceCode("REFERENCECODE"),
            Description = Context.Description(),
            Created_At = Context.TryParseDateTime("CREATEDAT").OldIsNull(),
        };

    public static IAsyncEnumerable<CustomPresetDepartment> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string Table = "CUSTOMPRESETDEPARTMENT";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Table, Token);
    }

    public required DateTime? Created_At { get; init; }
}

internal record CustomPresetTaxReturnType : CustomPresetBase
{
    // ReSharper disable once MemberHidesStaticFromOuterClass
    private static CustomPresetTaxReturnType Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong("CUSTOMID"),
            ReferenceCode = Context.ReferenceCode("CODE"),
            Description = Context.Description("LABEL"),
        };

    public static IAsyncEnumerable<CustomPresetTaxReturnType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string Table = "CUSTOMPRESETTAXRETURNTYPE";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Table, Token);
    }
}
