/*
 * Defines records for legacy phone numbers, postal addresses and calendar entries, and how each is
 * read from its own table. Each ListAsync passes a fixed SQL query and a private Parser to
 * LegacyParser.ListAsync, which returns the rows as an async sequence. The queries skip rows
 * flagged Deleted and sort by Id. Each Parser reads columns by position, so its indexes must
 * follow the order of its SELECT list. Each GetDebuggerDisplayBuilder takes the base builder and
 * then passes it through a partial hook that another part of the record may supply.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LawLogix.Legacy;

internal partial record AddressPhone : LegacyRecord<long>
{
    public required long Parent_Id { get; init; }
    public required Table Fk_Table { get; init; }
    public required string? Type { get; init; }
    public required string? Description { get; init; }
    public required string? PhoneNumber { get; init; }
    public required string? Extension { get; init; }
}

internal partial record AddressPhone
{
    /// <summary>
    /// Partial hook for adjusting the debugger display; if no part of the record gives it a body,
    /// the call below does nothing and the base builder is returned unchanged.
    /// </summary>
    static partial void GetDebuggerDisplayBuilderModify(ref DisplayBuilder Builder);
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Passed by ref so the hook can replace the builder, not just mutate it.
        var builder = base.GetDebuggerDisplayBuilder(Builder);
        GetDebuggerDisplayBuilderModify(ref builder);
        return builder;
    }
    /// <summary>
    /// Ordinals follow the SELECT list, not the property order: Fk_Table is column 1 and Parent_Id
    /// column 2. Every text column is trimmed, and Fk_Table's number is turned into a Table by
    /// Tables.Parse.
    /// </summary>
    private static AddressPhone Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong(0),
            Fk_Table = Tables.Parse(Context.TryParseLong(1)),
            Parent_Id = Context.TryParseLong(2),
            Type = Context.TryParseString(3, Trim: true),
            Description = Context.TryParseString(4, Trim: true),
            PhoneNumber = Context.TryParseString(5, Trim: true),
            Extension = Context.TryParseString(6, Trim: true)
        };
    public static IAsyncEnumerable<AddressPhone> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Adding, removing or reordering a column here shifts every ordinal in Parser, which reads
        // by position and not by name.
        const string SQL = @"
            SELECT
                ID, Fk_Table, Parent_Id, Type, Description, phoneNumber, extension
            FROM Address_PhoneNumbers
            WHERE NOT Deleted
            ORDER BY Id
            ";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}

internal partial record AddressPostal : LegacyRecord<long>
{
    public required long Parent_Id { get; init; }
    public required Table Fk_Table { get; init; }
    public required string? Address_Line_1 { get; init; }
    public required string? Address_Line_2 { get; init; }
    public required string? Address_Line_3 { get; init; }
    public required string? City { get; init; }
    public required string? State { get; init; }
    public required string? Zip { get; init; }
    public required string? County { get; init; }
    public required string? Country { get; init; }
    public required string? Type { get; init; }
    public required DateOnly? Date_From { get; init; }
    public required DateOnly? Date_Till { get; init; }
    public required DateTime? Created_At { get; init; }
    public required DateTime? Updated_At { get; init; }
}

internal partial record AddressPostal
{
    static partial void GetDebuggerDisplayBuilderModify(ref DisplayBuilder Builder);
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        var builder = base.GetDebuggerDisplayBuilder(Builder);
        GetDebuggerDisplayBuilderModify(ref builder);
        return builder;
    }
    /// <summary>
    /// Unlike AddressPhone, this query puts Parent_Id at column 1 and Fk_Table at column 2, so the
    /// two parsers cannot share index constants. The two DateOnly and two DateTime columns are each
    /// passed through OldIsNull before being stored in nullable properties.
    /// </summary>
    private static AddressPostal Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong(0),
            Parent_Id = Context.TryParseLong(1),
            Fk_Table = Tables.Parse(Context.TryParseLong(2)),
            Type = Context.TryParseString(3, Trim: true),
            Address_Line_1 = Context.TryParseString(4, Trim: true),
            Address_Line_2 = Context.TryParseString(5, Trim: true),
            Address_Line_3 = Context.TryParseString(6, Trim: true),
            City = Context.TryParseString(7, Trim: true),
            State = Context.TryParseString(8, Trim: true),
            Zip = Context.TryParseString(9, Trim: true),
            County = Context.TryParseString(10, Trim: true),
            Country = Context.TryParseString(11, Trim: true),
            Date_From = Context.TryParseDateOnly(12).OldIsNull(),
            Date_Till = Context.TryParseDateOnly(13).OldIsNull(),
            Created_At = Context.TryParseDateTime(14).OldIsNull(),
            Updated_At = Context.TryParseDateTime(15).OldIsNull()
        };
    public static IAsyncEnumerable<AddressPostal> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Database names differ from property names, so addressLine1 fills Address_Line_1, and so
        // on. State is bracketed to quote it as an identifier.
        const string SQL = @"
            SELECT
                ID, Parent_Id, Fk_Table, Type, addressLine1, addressLine2, addressLine3, City, [State], Zip, County, Country, Date_From, Date_Till, Created_At, Updated_At
            FROM Address_PostalAddresses 
            WHERE NOT Deleted 
            ORDER BY Id
            ";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}

internal partial record CalendarEntry : LegacyRecord<long>
{
    public required long? User_Id { get; init; }
    public required string? Category_Id { get; init; }
    public required long? Contact_Id { get; init; }
    public required long? Matter_Id { get; init; }
    public required DateOnly? Date { get; init; }
    public required string? Subject { get; init; }
    public required string? Description { get; init; }
    public required bool IsAllDay { get; init; }
    public required DateTime? Updated_At { get; init; }
}

internal partial record CalendarEntry
{
    static partial void GetDebuggerDisplayBuilderModify(ref DisplayBuilder Builder); 
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        var builder = base.GetDebuggerDisplayBuilder(Builder);
        GetDebuggerDisplayBuilderModify(ref builder);
        return builder;
    }
    /// <summary>
    /// User_Id, Contact_Id and Matter_Id are read as longs and passed through DefaultIsNull with 0L
    /// before landing in nullable properties. Category_Id is filled from column 2, which the query
    /// selects as Fk_Table, read here as trimmed text rather than a number.
    /// </summary>
    private static CalendarEntry Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong(0),
            User_Id = Context.TryParseLong(1).DefaultIsNull(0L),
            Category_Id = Context.TryParseString(2, Trim: true),
            Contact_Id = Context.TryParseLong(3).DefaultIsNull(0L),
            Matter_Id = Context.TryParseLong(4).DefaultIsNull(0L),
            Date = Context.TryParseDateOnly(5).OldIsNull(),
            Subject = Context.TryParseString(6, Trim: true),
            Description = Context.TryParseString(7, Trim: true),
            IsAllDay = Context.TryParseBool_TF(8),
            Updated_At = Context.TryParseDateTime(9, "HH:mm").OldIsNull()
        };
    public static IAsyncEnumerable<CalendarEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Column-to-property mapping by position: entryDate becomes Date, entryTitle becomes
        // Subject, entryContent becomes Description, entryAllDay becomes IsAllDay and
        // entryLastChanged becomes Updated_At.
        const string SQL = @"
            SELECT
                ID, User_Id, Fk_Table, Contact_Id, Matter_Id, entryDate, entryTitle, entryContent, entryAllDay, entryLastChanged
            FROM CalendarEntries
            WHERE NOT Deleted
            ORDER BY Id
            ";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
