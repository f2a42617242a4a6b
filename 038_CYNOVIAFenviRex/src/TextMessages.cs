/*
 * Defines the SMS endpoint at "rest/sms", together with the record and foreign keys that a text
 * message is read into; the request type's GetNextContent returns an empty ExpandoObject, so it
 * writes no fields.
 */
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex;

public class TextMessageEndpoint : Endpoint<TextMessageRequest, long, TextMessageJson>
{
    public override string Fragment => "rest/sms";
}

public record TextMessageForeignKeysJson : ForeignKeysJson
{
    public long? Participant { get; init; }
    public long? Action { get; init; }
}

public record TextMessageJson : JsonBase<long, TextMessageForeignKeysJson>
{
    public string? Direction { get; init; }
    public string? Status { get; init; }
    public string? Text { get; init; }
    public string? Number { get; init; }

    /// <summary>
    /// Both timestamps are parsed by NullableDateTimeOffsetParseJsonConverter instead of the
    /// default System.Text.Json handling.
    /// </summary>
    [JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
    public DateTimeOffset? SentTimestamp { get; init; }

    [JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
    public DateTimeOffset? ReceivedTimestamp { get; init; }

    /// <summary>
    /// Adds the message text to the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Text);
}

public class TextMessageRequest : RequestBase
{
    protected override object GetNextContent() => new ExpandoObject();
}
