/*
 * Reads general ledger account rows into GLMaster records and maps their raw codes to enums.
 * GLBankTypes.Parse turns the bank column text into a GLBankType, and RecordTypes.Parse turns the
 * numeric record type column into a RecordType. GLMaster's Parser uses both before it builds the
 * record. ListAsync passes Parser and the select command to LegacyParser.ListAsync, and ToString
 * and PrintMembers print the members after those of LegacyBase.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#nullable enable
namespace UniversalMigrator.Extract.ValmeRa.Legacy;

/// <summary>
/// The bank type of a ledger account that is no bank account, by the name that the first
/// trust-transaction agent gives it; the other trust-transaction agents test for None alike.
/// </summary>
internal static class GLMasterGLBankType
{
    public const GLBankType NotBank = GLBankType.None;
}

internal static class GLBankTypes
{
    /// <summary>
    /// Matches against the invariant upper-cased input, so only constants spelled in upper case can
    /// match. Any other text gives GLBankType.Unknown, which is a different value from
    /// GLBankType.None used by NotBank. Input must not be null.
    /// </summary>
    public static GLBankType Parse(String Input) => Input.ToUpperInvariant() switch
    {
        Constants.operating => GLBankType.Operating,
        Constants.trust     => GLBankType.Trust,
        _                   => GLBankType.Unknown
    };
}

internal static class RecordTypes
{
    /// <summary>
    /// Only the ids 1, 2, 3 and 5 map to a record type. The id 4, any other number and a null id
    /// all give RecordType.Unknown; for example, Parse(4) returns Unknown.
    /// </summary>
    public static RecordType Parse(Int64? Id) => Id switch
    {
        1L  => RecordType.Asset,
        2L  => RecordType.Liability,
        3L  => RecordType.Revenue,
        5L  => RecordType.Expense,
        _   => RecordType.Unknown
    };
}

internal record GLMaster : LegacyBase
{
    public required GLBankType GLBankType { get; init; }
    public required RecordType RecordType { get; init; }
    public required Boolean IsActive { get; init; }
    public required String ReferenceCode { get; init; }
    public required String Subject { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The bank type goes into the Type part of the base display and Subject into the Data
        // part.
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Type.Add(GLBankType)
            .Data.Add(Subject);
    }

    private static GLMaster Parser(DataReaderParserContext Context)
    {
        // The bank column is read as text with TyrParseId and mapped by GLBankTypes.Parse, while
        // the record type column is read as a number and mapped by RecordTypes.Parse.
        var GLBankTypeId = Context.TyrParseId(Constants.glMaster_Bank);
        var Type = GLBankTypes.Parse(GLBankTypeId);
        var RecordTypeId = Context.TryParseLong(Constants.glMaster_RecordType);
        var RecordType = RecordTypes.Parse(RecordTypeId);
        return new()
        {
            Id            = Context.Id(Constants.idColumn),
            IsActive      = Context.IsActive(Constants.glMaster_Active),
            GLBankType    = Type,
            RecordType    = RecordType,
            ReferenceCode = Context.TyrParseId(Constants.glMaster_ReferenceCode),
            Subject       = Context.TryParseString(Constants.glMaster_Subject)
        };
    }

    public static IAsyncEnumerable<GLMaster> ListAsync(String                  ConnectionString,
                                                        DatabaseConnectionType  ConnectionType,
                                                        CancellationToken       Token = default)
    {
        var CommandText = Constants.selectGLMasterCommand;

        return LegacyParser.ListAsync<GLMaster>(ConnectionString, ConnectionType, Parser, CommandText, Token);
    }

    /// <inheritdoc />
    public override String ToString()
    {
        var Builder = new StringBuilder();

        Builder.Append(nameof(GLMaster));
        Builder.Append(Constants.space);

        // PrintMembers always returns true here, so a space always comes before the closing brace.
        if (PrintMembers(Builder))
        {
        Builder.Append(' ');
        }

        Builder.Append('}');

        return Builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma separator follows base members only, so nothing comes before GLBankType when
        // the base printed none.
        if (base.PrintMembers(builder))
        {
        builder.Append(Constants.commaSpace);
        }

        builder.Append($$"""{{nameof(GLBankType)}} = """);
        builder.Append(this.GLBankType.ToString());
        builder.Append($$""", {{nameof(RecordType)}} = """);
        builder.Append(this.RecordType.ToString());
        builder.Append($$""", {{nameof(IsActive)}} = """);
        builder.Append(IsActive.ToString());
        builder.Append($$""", {{nameof(ReferenceCode)}} = """);
        builder.Append(ReferenceCode);
        builder.Append($$""", {{nameof(Subject)}} = """);
        builder.Append(Subject);

        return true;
    }
}
