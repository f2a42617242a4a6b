/*
 * Reads legacy tables into immutable records. Each record type's ListAsync passes a SQL query and
 * its private Parser to LegacyParser.ListAsync, and the Parser builds a record from the current
 * row's columns. Parsers read columns by position through the file-local extension methods. These
 * keep a cursor per context that moves one column on each read and returns to the first column
 * after the last. Because of that shared cursor, each parser must read columns in the same order
 * as its query returns them, and must read every column of a row exactly once, or later values
 * shift into the wrong properties.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;

namespace UniversalMigrator.Extract.Liberate.Legacy;

internal record MatterCustomFieldValue :
	LegacyRecord
{
    public required string MatterId { get; init; }

    public required long FieldId { get; init; }

    public required string StringValue { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(
			Builder).Data.Add(StringValue).Postfix.AddExpression(
            	MatterId).Postfix.AddExpression(
            	FieldId);

    /// <summary>
    /// Reads MatterId, FieldID and StringValue in that order, matching the SELECT list.
    /// </summary>
    private static MatterCustomFieldValue Parser(
		DataReaderParserContext Context) =>
    	new MatterCustomFieldValue
        {
            MatterId = Context.Code(),
            FieldId = Context.TryParseLong(),
            StringValue = Context.TryParseString(true),
        };

    /// <summary>
    /// The query excludes rows whose StringValue is null, so every record's StringValue comes from
    /// a non-null column.
    /// </summary>
    public static IAsyncEnumerable<MatterCustomFieldValue> ListAsync(
		string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default) => LegacyParser.ListAsync(
        	ConnectionString,
            ConnectionType,
            Parser,
            "SELECT MatterId, FieldID, StringValue from ResMatterCFV WHERE " +
                "StringValue IS NOT NULL",
            Token);
}

internal record MatterStage :
	LegacyRecord<(String ReferenceCode, String PracticeAreaId)>
{
    public required string ReferenceCode { get; init; }

    public required string PracticeAreaId { get; init; }

    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(
			Builder).Data.Add(Subject);

    private static MatterStage Parser(
		DataReaderParserContext Context)
    {
        // StaID is read before CseCode because the query selects it first, and the Id tuple is
        // built as (stage code, matter code) from these two reads.
        var StageCode = Context.TryParseString(true);
        var MatterCode = Context.Code();
        
        return new MatterStage
        {
            Id = (StageCode, MatterCode),
            PracticeAreaId = StageCode,
            ReferenceCode = MatterCode,
            Subject = Context.TryParseString(true),
        };
    }

    /// <summary>
    /// The query excludes rows with a null StaID and returns the rest ordered by StaID.
    /// </summary>
    public static IAsyncEnumerable<MatterStage> ListAsync(
		string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default) => LegacyParser.ListAsync(
        	ConnectionString,
            ConnectionType,
            Parser,
            "SELECT StaID, CseCode, StaName FROM dmstage2 WHERE StaID IS " +
                "NOT NULL ORDER BY StaID ASC",
            Token);
}

internal record PostalAddress :
	LegacyRecord<long>
{
    public required long PostalAddressTypeId { get; init; }

    public required string SAO { get; init; }

    public required string PAO { get; init; }

    public required string Street { get; init; }

    public required string Locality { get; init; }

    public required string City { get; init; }

    public required long? CountyId { get; init; }

    public required long? CountryId { get; init; }

    public required string PostalCode { get; init; }

    public required string CompanyName { get; init; }

    public required string DX { get; init; }

    public required bool IsActive { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(
			Builder).Data.Add(Street);

    /// <summary>
    /// The query is SELECT *, so this read order must match the Address table's column order, not
    /// the order the properties are declared in; PostalCode, for example, is read last.
    /// </summary>
    private static PostalAddress Parser(
		DataReaderParserContext Context) =>
    	new PostalAddress
        {
            Id = Context.TryParseLong(),
            PostalAddressTypeId = Context.TryParseLong(),
            SAO = Context.TryParseString(true),
            PAO = Context.TryParseString(true),
            Street = Context.TryParseString(true),
            Locality = Context.TryParseString(true),
            City = Context.TryParseString(true),
            CountyId = Context.TryParseLong().ZeroOrLessIsNull(),
            CountryId = Context.TryParseLong().ZeroOrLessIsNull(),
            CompanyName = Context.TryParseString(true),
            DX = Context.TryParseString(true),
            IsActive = !Context.TryParseBool(),
            PostalCode = Context.TryParseString(true),
        };

    public static IAsyncEnumerable<PostalAddress> ListAsync(
		string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default) => LegacyParser.ListAsync(
        	ConnectionString,
            ConnectionType,
            Parser,
            "SELECT * FROM Address;",
            Token);
}

internal record PostalAddressType :
	LegacyRecord<long>
{
    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(
			Builder).Data.Add(Subject);

    /// <summary>
    /// Reads LayID and then LayDescription, the two columns the query selects.
    /// </summary>
    private static PostalAddressType Parser(
		DataReaderParserContext Context) => new PostalAddressType
    {
        Id = Context.TryParseLong(),
        Subject = Context.Description(),
    };

    public static IAsyncEnumerable<PostalAddressType> ListAsync(
		string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default) => LegacyParser.ListAsync(
        	ConnectionString,
            ConnectionType,
            Parser,
            "SELECT LayID, LayDescription FROM xLayout;",
            Token);
}

internal record PracticeArea :
	LegacyRecord<string>
{
    public required string ReferenceCode { get; init; }

    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(
			Builder).Data.Add(Subject);

    /// <summary>
    /// The code is read once, as the Id and the ReferenceCode, and Subject reads the name after it.
    /// </summary>
    private static PracticeArea Parser(
		DataReaderParserContext Context)
    {
        var Code = Context.Type();
        return new PracticeArea
        {
            Id = Code,
            ReferenceCode = Code,
            Subject = Context.TryParseString(true),
        };
    }

    /// <summary>
    /// The query excludes rows with a null TypCode and orders the rest ascending, so each Id and
    /// ReferenceCode comes from a non-null column.
    /// </summary>
    public static IAsyncEnumerable<PracticeArea> ListAsync(
		string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default) => LegacyParser.ListAsync(
        	ConnectionString,
            ConnectionType,
            Parser,
            "SELECT TypCode, TypName FROM dmtype WHERE TypCode IS " +
                "NOT NULL ORDER BY TypCode ASC",
            Token);
}

/// <summary>
/// Readers of the columns of a row in the order the query selects them: each call takes the next
/// column, and after the last one the next call starts at the first column again, where the next
/// row's reading begins.
/// </summary>
file static class __PositionalReaderExtensions
{
    /// <summary>
    /// Holds one cursor per context. The table keys on the context weakly, so an entry lives no
    /// longer than its context, and StrongBox lets Next change the int in place. A context seen for
    /// the first time gets a box holding 0, the first column.
    /// </summary>
    private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<DataReaderParserContext, System.Runtime.CompilerServices.StrongBox<int>> Cursors = new();

    private static int Next(DataReaderParserContext This)
    {
        var Cursor = Cursors.GetOrCreateValue(This);
        var Ordinal = Cursor.Value;
        // With three columns the cursor hands out 0, 1 and 2. After the third read it becomes (2 +
        // 1) % 3 = 0, ready for the next row.
        Cursor.Value = (Ordinal + 1) % This.ColumnPositions.Length;
        return Ordinal;
    }

    /// <summary>
    /// These overloads take no column index; Next supplies it, so each call uses up one column.
    /// </summary>
    public static long TryParseLong(this DataReaderParserContext This) => This.TryParseLong(Next(This));

    public static bool TryParseBool(this DataReaderParserContext This) => This.TryParseBool(Next(This));

    public static string TryParseString(this DataReaderParserContext This, bool Trim) => This.TryParseString(Next(This), Trim)!;

    /// <summary>
    /// Code, Type and Description read a column exactly as TryParseString(true) does; only their
    /// names differ.
    /// </summary>
    public static string Code(this DataReaderParserContext This) => This.TryParseString(Next(This), true)!;

    public static string Type(this DataReaderParserContext This) => This.TryParseString(Next(This), true)!;

    public static string Description(this DataReaderParserContext This) => This.TryParseString(Next(This), true)!;
}
