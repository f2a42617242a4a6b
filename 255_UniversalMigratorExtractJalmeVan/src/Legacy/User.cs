/*
 * Reads rows of the USER table into User records and drops those whose Id is 0. ListAsync passes
 * the private Parser to LegacyParser.ListAsync and uses the upper-cased type name as the table
 * name. Parser fills each property from the column named by the upper-cased property name, such as
 * RATE1 for Rate1. It also keeps the full row in Raw_Content as a map from column name to value.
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

internal record User : LegacyBase<Int64>, IEquatable<User>
{
    public required String ReferenceCode { get; init; }

    public required String FullName { get; init; }

    public required Boolean IsDeleted { get; init; }

    public required String Email { get; init; }

    public required String Title { get; init; }

    /// <summary>
    /// Rate1 to Rate3 come from columns RATE1, RATE2 and RATE3 through TryParseDecimal, with no
    /// rounding or scaling applied here.
    /// </summary>
    public required Decimal Rate1 { get; init; }

    public required Decimal Rate2 { get; init; }

    public required Decimal Rate3 { get; init; }

    /// <summary>
    /// The debugger text shows FullName in the data section, after whatever the base display adds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.FullName);

    private static User Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(nameof(Id).ToUpperInvariant()),
        FullName = Context.TryParseString(nameof(FullName).ToUpperInvariant())!,
        ReferenceCode = Context.TryParseString(nameof(ReferenceCode).ToUpperInvariant())!,
        IsDeleted = Context.TryParseBool(nameof(IsDeleted).ToUpperInvariant()),
        Email = Context.TryParseString(nameof(Email).ToUpperInvariant())!,
        Title = Context.TryParseString(nameof(Title).ToUpperInvariant())!,
        Rate1 = Context.TryParseDecimal(nameof(Rate1).ToUpperInvariant()),
        Rate2 = Context.TryParseDecimal(nameof(Rate2).ToUpperInvariant()),
        Rate3 = Context.TryParseDecimal(nameof(Rate3).ToUpperInvariant()),
        Raw_Content = Context.TryParseAllValues()
    };

    public static IAsyncEnumerable<User> ListAsync(String ConnectionString,
       DatabaseConnectionType ConnectionType,
       CancellationToken Token = default)
    {
        var TableName = nameof(User).ToUpperInvariant();

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, TableName, Token)
           .WhereIdIsNotDefaultAsync();
    }
}
