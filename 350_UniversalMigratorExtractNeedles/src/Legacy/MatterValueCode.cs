/*
 * Reads matter value code rows from a legacy Needles database into MatterValueCode records.
 * ListAsync passes the query text and the static Parser to LegacyParser.ListAsync, which produces
 * the sequence. Parser maps one row's reference code, subject and type columns onto a record.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Needles.Legacy;

internal record MatterValueCode : LegacyRecord<string>
{
    /// <summary>
    /// unique id for each record
    /// </summary>
    public required string ReferenceCode { get; init; }

    /// <summary>
    /// reference to the source record of the matter value code
    /// </summary>
    public required string Subject { get; init; }

    /// <summary>
    /// type of subject reference
    /// </summary>
    public required MatterValueCodeType Type { get; init; }

    /// <summary>
    /// Adds the type and the subject to the base debugger display, so both show when a record is
    /// inspected.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Type).Data.Add(Subject);

    static MatterValueCode Parser(DataReaderParserContext Context)
    {
        // The reference code is read once and used for both Id and ReferenceCode, so the two
        // always hold the same string.
        var value = Context.TryParseString(NV.MatterValueCode.MatterValueCode.ReferenceCode, true)!;
        return new()
        {
            Id = value,
            ReferenceCode = value,
            Subject = Context.TryParseString(NV.MatterValueCode.MatterValueCode.Subject, true)!,
            Type = MatterValueCodeTypes.Parse(Context.TryParseString(NV.MatterValueCode.MatterValueCode.Type, true)),
        };
    }

    public static IAsyncEnumerable<MatterValueCode> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
    {
        var sql = NV.MatterValueCode.MatterValueCode.SQL;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
