/*
 * Reads email recipient rows into EmailRecipient records, each linked to its email through
 * EmailId. ListAsync passes the private Parser and the query to LegacyParser.ListAsync. Parser
 * turns the numeric type code into an enum value with EmailRecipientTypes.Parse.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.NorveVex.Legacy;
internal record EmailRecipient : LegacyRecord<long>
{
    public required EmailRecipientType Type { get; init; }
    public required long EmailId { get; init; }
    public required string? RecipientName { get; init; }
    public required string? RecipientEmail { get; init; }

    /// <summary>
    /// The debugger view shows the recipient type, then the address as data and the name as a
    /// postfix.
    /// </summary>
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Type)
        .Data.Add(RecipientEmail)
        .Postfix.Add(RecipientName);

    /// <summary>
    /// Type is read as a long and then mapped, so an unmapped code such as 7 becomes
    /// EmailRecipientType.Unknown instead of failing.
    /// </summary>
    static EmailRecipient Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(global::a.ay.ua()),
        EmailId = Context.TryParseLong(global::a.ay.agx()),
        Type = EmailRecipientTypes.Parse(Context.TryParseLong(global::a.ay.agy())),
        RecipientName = Context.TryParseString(global::a.ay.agz()),
        RecipientEmail = Context.TryParseString(global::a.ay.aha()),
    };

    public static IAsyncEnumerable<EmailRecipient> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync(
        ConnectionString: ConnectionString,
        ConnectionType: ConnectionType,
        Parser: Parser,
        Query: global::a.ay.ahb(),
        Token: Token);
}
