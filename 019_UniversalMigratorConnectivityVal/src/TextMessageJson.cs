/*
 * Carries one text message read from JSON. The contact name and staff member are nested records,
 * and the message content is added to the debugger display.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Valravik;

public record TextMessageJson : JsonRecord<string>
{
    [JsonPropertyName( "ExternalNumber" )]
    public string? ExternalNumber {get; init;}

    [JsonPropertyName( "InternalNumber" )]
    public string? InternalNumber {get; init;}

    /// <summary>
    /// Name and Staff are nested JsonRecord&lt;string&gt; objects rather than plain strings, so the
    /// JSON must supply an object or null for them.
    /// </summary>
    [JsonPropertyName( "Name" )]
    public JsonRecord<string>? Name {get; init;}

    [JsonPropertyName( "Staff" )]
    public JsonRecord<string>? Staff {get; init;}

    [JsonPropertyName( "Direction" )]
    public string? Direction {get; init;}

    [JsonPropertyName( "Content" )]
    public string? Content {get; init;}

    [JsonPropertyName( "Subject" )]
    public string? Subject {get; init;}

    /// <summary>
    /// This is non-nullable, so a missing DateSent deserializes as DateTime.MinValue instead of
    /// failing.
    /// </summary>
    [JsonPropertyName( "DateSent" )]
    public DateTime DateSent {get; init;}

    [JsonPropertyName( "ConversationId" )]
    public string? ConversationId {get; init;}

    [JsonPropertyName( "TwilioMessageStatus" )]
    public string? TwilioMessageStatus {get; init;}

    /// <summary>
    /// Null when the JSON omits this value or sends null.
    /// </summary>
    [JsonPropertyName( "DateRead" )]
    public DateTime? DateRead {get; init;}

    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
        => base.GetDebuggerDisplayBuilder( Builder ).Data.Add( Content );
}
