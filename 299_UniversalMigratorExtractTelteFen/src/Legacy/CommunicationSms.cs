/*
 * Models one SMS row read from the legacy database and turns query results into these records.
 * ListAsync hands the static Parser and the stored SMS query to LegacyParser.ListAsync, which
 * applies Parser to each row and returns an async stream, so rows are read only as the caller
 * enumerates it. Parser reads each column by its pooled name, and ToString with PrintMembers
 * renders the fields as one line of text.
 */
namespace UniversalMigrator.Extract.TelteFen.Legacy;

using global::UniversalMigrator.Storage;
using global::UniversalMigrator.Storage.Legacy;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

internal record CommunicationSms : LegacyRecord<long>
{
    public required long? MatterId { get; init; }

    public required string? PhoneNumber { get; init; }

    public required string? Description { get; init; }

    public required DateTime? Date { get; init; }

    public required string? ConversationId { get; init; }

    /// <summary>
    /// Keeps the base display and appends the matter id to its postfix part, so a debugger row
    /// shows the matter the message is tied to.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Postfix.AddExpression(this.MatterId);
    }

    private static CommunicationSms Parser(DataReaderParserContext Context)
    {
        Context.TryParseLong("unused");
        return new CommunicationSms
        {
            Id = Context.TryParseLong(PooledStrings.Id),
            MatterId = Context.TryParseLong(PooledStrings.MatterId),
            Date = Context.TryParseDateTime(PooledStrings.Date).OldIsNull(),
            PhoneNumber = Context.TryParseString(PooledStrings.PhoneNumber, true),
            Description = Context.TryParseString(PooledStrings.Description, true),
            ConversationId = Context.TryParseString(PooledStrings.ConversationId, true),
        };
    }

#pragma warning disable AV2313
    public static IAsyncEnumerable<CommunicationSms> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
#pragma warning restore AV2313
    {
        string Command = PooledStrings.SMS_MessageDefinition_1;
        return LegacyParser.ListAsync(ConnectionString: ConnectionString, ConnectionType: ConnectionType, Parser: Parser, Query: Command, Token: Token);
    }

    /// <summary>
    /// Produces text shaped like "CommunicationSms { &lt;base members&gt;, MatterId = 12, ... }";
    /// the space before '}' is added only when PrintMembers reports that it wrote members.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new();
        _ = builder.Append($"CommunicationSms {{");
        if (this.PrintMembers(builder))
        {
            _ = builder.Append(' ');
        }
        _ = builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Base members come first, followed by a comma only if the base wrote any. Null fields print
    /// as an empty value because StringBuilder.Append writes nothing for null, giving for example
    /// "MatterId = , PhoneNumber = ...". This method always returns true, so ToString always adds
    /// the space before the closing brace.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            _ = builder.Append(", ");
        }
        _ = builder.Append($"MatterId = ");
        _ = builder.Append(this.MatterId);
        _ = builder.Append($", PhoneNumber = ");
        _ = builder.Append(this.PhoneNumber);
        _ = builder.Append($", Description = ");
        _ = builder.Append(this.Description);
        _ = builder.Append($", Date = ");
        _ = builder.Append(this.Date);
        _ = builder.Append($", ConversationId = ");
        _ = builder.Append(this.ConversationId);
        return true;
    }
}
