/*
 * Reads every row of the STATUSTYPE table into StatusType records and drops rows whose Id is 0.
 * ListAsync hands the private Parser to LegacyParser.ListAsync, which uses it to build one record
 * per row. Each property is read from the column named by its upper-cased name, and the whole row
 * is also kept in Raw_Content.
 */
namespace UniversalMigrator.Extract.JalmeVan.Legacy;

using global::System;
using global::System.Collections.Generic;
using global::System.Data;
using global::System.Linq;
using global::System.Text;
using global::System.Threading;
using global::UniversalMigrator.Storage;
using global::UniversalMigrator.Storage.Legacy;

internal record StatusType : LegacyBase<Int64>, IEquatable<StatusType>
{
    public required String Subject { get; init; }

    public required String ReferenceCode { get; init; }

    public required Boolean IsDeleted { get; init; }

    public required Boolean IsPrimary { get; init; }

    public required Int64 IsMedical { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Subject);

    /// <summary>
    /// The null-forgiving operators do not change what TryParseString returns; they only silence
    /// nullability warnings.
    /// </summary>
    private static StatusType Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(nameof(Id).ToUpperInvariant()),
        Subject = Context.TryParseString(nameof(Subject).ToUpperInvariant())!,
        ReferenceCode = Context.TryParseString(nameof(ReferenceCode).ToUpperInvariant())!,
        IsDeleted = Context.TryParseBool(nameof(IsDeleted).ToUpperInvariant()),
        IsPrimary = Context.TryParseBool(nameof(IsPrimary).ToUpperInvariant()),
        IsMedical = Context.TryParseLong(nameof(IsMedical).ToUpperInvariant()),
        Raw_Content = Context.TryParseAllValues()
    };

    public static IAsyncEnumerable<StatusType> ListAsync(String ConnectionString,
       DatabaseConnectionType ConnectionType,
       CancellationToken Token = default)
    {
        // Upper-casing gives STATUSTYPE, which matches the upper-case column naming in Parser.
        var TableName = nameof(StatusType).ToUpperInvariant();

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, TableName, Token)
           .WhereIdIsNotDefaultAsync();
    }
}
