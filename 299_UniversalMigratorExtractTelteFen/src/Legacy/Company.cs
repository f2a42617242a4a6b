/*
 * Models a company row from the legacy database, together with the inherited created and updated
 * audit fields that Parser also fills. ListAsync passes the static Parser and the stored company
 * query to LegacyParser.ListAsync. That call returns an async stream with one record per row, read
 * lazily as the caller enumerates it. ToString and PrintMembers produce a one-line text form for
 * logging.
 */
#nullable enable
namespace UniversalMigrator.Extract.TelteFen.Legacy;

using global::UniversalMigrator.Storage;
using global::UniversalMigrator.Storage.Legacy;
using System.Collections.Generic;
using System.Text;
using System.Threading;

internal record Company : LegacyBase
{
    public required string? ReferenceCode { get; init; }

    public required string? FullName { get; init; }

    public required long? Category_Id { get; init; }

    public required string? Comment { get; init; }

    /// <summary>
    /// Adds the full name to the data part of the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.FullName);
    }

    /// <summary>
    /// ReferenceCode is filled from the column named by PooledStrings.Reference, not from a column
    /// matching the property name, so renaming either side must keep this mapping intact.
    /// </summary>
    private static Company Parser(DataReaderParserContext Context)
    {
        return new Company
        {
            Id = Context.TryParseLong(PooledStrings.Id),
            ReferenceCode = Context.TryParseString(PooledStrings.Reference, true),
            Category_Id = Context.TryParseLong(PooledStrings.Category_Id),
            FullName = Context.TryParseString(PooledStrings.FullName, true),
            Comment = Context.TryParseString(PooledStrings.Comment, true),
            Created_ById = Context.TryParseLong(PooledStrings.Created_ById),
            Created_At = Context.TryParseDateTime(PooledStrings.Created_At).OldIsNull(),
            Updated_ById = Context.TryParseLong(PooledStrings.Updated_ById),
            Updated_At = Context.TryParseDateTime(PooledStrings.Updated_At).OldIsNull(),
        };
    }

#pragma warning disable AV2313
    public static IAsyncEnumerable<Company> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
#pragma warning restore AV2313
    {
        string Command = PooledStrings.CompanyDefinition_1;
        return LegacyParser.ListAsync(ConnectionString: ConnectionString, ConnectionType: ConnectionType, Parser: Parser, Query: Command, Token: Token);
    }

    public override string ToString()
    {
        StringBuilder builder = new();
        _ = builder.Append($"Company {{");
        if (this.PrintMembers(builder))
        {
            _ = builder.Append(' ');
        }
        _ = builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Base members come first, followed by a comma only if the base wrote any. Nullable values
    /// such as Category_Id print as nothing when null, because StringBuilder.Append skips null.
    /// This method always returns true, so ToString adds a space before the closing brace.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            _ = builder.Append(", ");
        }
        _ = builder.Append($"ReferenceCode = ");
        _ = builder.Append(this.ReferenceCode);
        _ = builder.Append($", FullName = ");
        _ = builder.Append(this.FullName);
        _ = builder.Append($", Category_Id = ");
        _ = builder.Append(this.Category_Id);
        _ = builder.Append($", Comment = ");
        _ = builder.Append(this.Comment);
        return true;
    }
}
