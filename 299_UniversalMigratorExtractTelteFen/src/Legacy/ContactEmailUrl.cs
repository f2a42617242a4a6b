/*
 * Models a row that ties a contact to an email address or web address, holding the contact's kind
 * and id, the address text and a primary flag. ListAsync passes the static Parser and the stored
 * query to LegacyParser.ListAsync, which returns an async stream built lazily from the rows.
 * Parser turns the kind text into URLKind through URLKinds.Parse and reads the contact kind
 * through Context.ParseContactKind before building the record. ToString and PrintMembers render
 * the record as text.
 */
#nullable enable
namespace UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Extract.TelteFen;

using global::UniversalMigrator.Storage;
using global::UniversalMigrator.Storage.Legacy;
using System.Collections.Generic;
using System.Text;
using System.Threading;

internal record ContactEmailUrl : LegacyBase
{
    public required URLKind URLKind { get; init; }

    public required ContactKind ContactKind { get; init; }

    public required long? ContactId { get; init; }

    public required string? EmailURL { get; init; }

    public required bool IsPrimary { get; init; }

    /// <summary>
    /// Shows the contact kind in the data part of the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.ContactKind);
    }

    private static ContactEmailUrl Parser(DataReaderParserContext Context)
    {
        // Text that is neither the email marker nor the URL marker, null included, becomes
        // URLKind.Unknown instead of raising an error, so rows with unexpected kinds still load.
        URLKind URLKind = URLKinds.Parse(Context.TryParseString(PooledStrings.URLKind, true));
        return new ContactEmailUrl
        {
            Id = Context.TryParseLong(PooledStrings.Id),
            ContactKind = Context.ParseContactKind(PooledStrings.Contact_Kind),
            ContactId = Context.TryParseLong(PooledStrings.Contact_Id),
            URLKind = URLKind,
            EmailURL = Context.TryParseString(PooledStrings.EmailURL, true),
            IsPrimary = Context.TryParseBool(PooledStrings.IsPrimary),
            Created_ById = Context.TryParseLong(PooledStrings.Created_ById),
            Created_At = Context.TryParseDateTime(PooledStrings.Created_At).OldIsNull(),
            Updated_ById = Context.TryParseLong(PooledStrings.Updated_ById),
            Updated_At = Context.TryParseDateTime(PooledStrings.Updated_At).OldIsNull(),
        };
    }

#pragma warning disable AV2313
    public static IAsyncEnumerable<ContactEmailUrl> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
#pragma warning restore AV2313
    {
        string Command = PooledStrings.ContactDefinition_1;
        return LegacyParser.ListAsync(ConnectionString: ConnectionString, ConnectionType: ConnectionType, Parser: Parser, Query: Command, Token: Token);
    }

    public override string ToString()
    {
        StringBuilder builder = new();
        _ = builder.Append($"ContactEmailUrl {{");
        if (this.PrintMembers(builder))
        {
            _ = builder.Append(' ');
        }
        _ = builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Enum values print by name through ToString, and IsPrimary prints as True or False. ContactId
    /// and EmailURL print nothing when null. The method returns true, so ToString adds the space
    /// before '}'.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            _ = builder.Append(", ");
        }
        _ = builder.Append($"URLKind = ");
        _ = builder.Append(this.URLKind.ToString());
        _ = builder.Append($", ContactKind = ");
        _ = builder.Append(this.ContactKind.ToString());
        _ = builder.Append($", ContactId = ");
        _ = builder.Append(this.ContactId);
        _ = builder.Append($", EmailURL = ");
        _ = builder.Append(this.EmailURL);
        _ = builder.Append($", IsPrimary = ");
        _ = builder.Append(this.IsPrimary);
        return true;
    }
}
