/*
 * Models a contact category row from the legacy database: a reference code and a subject, plus the
 * inherited audit fields. ListAsync gives LegacyParser.ListAsync the static Parser and the stored
 * category query. It gets back a lazily read async stream with one record per row. PrintMembers
 * and ToString give a readable one-line form.
 */
namespace UniversalMigrator.Extract.TelteFen.Legacy;

using global::UniversalMigrator.Storage;
using global::UniversalMigrator.Storage.Legacy;
using System.Collections.Generic;
using System.Text;
using System.Threading;

internal record ContactCategory : LegacyBase
{
    public required string? ReferenceCode { get; init; }

    public required string? Subject { get; init; }

    /// <summary>
    /// Passes both values as one array to the data part of the display. The ! operators only
    /// silence nullable warnings, so a null code or subject still goes into the array.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(new[] { this.ReferenceCode!, this.Subject! });
    }

    /// <summary>
    /// ReferenceCode is read from the PooledStrings.Reference column, the same column name that
    /// Company uses for its own reference code.
    /// </summary>
    private static ContactCategory Parser(DataReaderParserContext Context)
    {
        return new ContactCategory
        {
            Id = Context.TryParseLong(PooledStrings.Id),
            ReferenceCode = Context.TryParseString(PooledStrings.Reference, true),
            Subject = Context.TryParseString(PooledStrings.Subject, true),
            Created_ById = Context.TryParseLong(PooledStrings.Created_ById),
            Created_At = Context.TryParseDateTime(PooledStrings.Created_At).OldIsNull(),
            Updated_ById = Context.TryParseLong(PooledStrings.Updated_ById),
            Updated_At = Context.TryParseDateTime(PooledStrings.Updated_At).OldIsNull(),
        };
    }

#pragma warning disable AV2313
    public static IAsyncEnumerable<ContactCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
#pragma warning restore AV2313
    {
        string Command = PooledStrings.ContactCategoryDefinition_1;
        return LegacyParser.ListAsync(ConnectionString: ConnectionString, ConnectionType: ConnectionType, Parser: Parser, Query: Command, Token: Token);
    }

    public override string ToString()
    {
        StringBuilder builder = new();
        _ = builder.Append($"ContactCategory {{");
        if (this.PrintMembers(builder))
        {
            _ = builder.Append(' ');
        }
        _ = builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Appends after the base members, with a comma only when the base wrote some. It always
    /// returns true, so ToString closes with " }".
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            _ = builder.Append(", ");
        }
        _ = builder.Append($"ReferenceCode = ");
        _ = builder.Append(this.ReferenceCode);
        _ = builder.Append($", Subject = ");
        _ = builder.Append(this.Subject);
        return true;
    }
}
