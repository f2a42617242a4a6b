using System.Text;
using System.Text.Json;

namespace System.Net.Http.Message.Modifiers;

/// <summary>
/// Modifier, setting the <see cref="HttpRequestMessage.Content"/> of a message to a serialized Json.
/// </summary>
/// <param name="Content"><inheritdoc/></param>
/// <param name="Serializer">The configured serializer. When omitted <see cref="Text.Json.ConfiguredJsonSerializers.Default"/> will be used.</param>
public record SetJsonContentMessageModifier(object Content, ConfiguredJsonSerializer? Serializer = null, bool? Enabled = null) : SetContentMessageModifier(Enabled)
{
    /// <summary>
    /// The configured serializer.
    /// </summary>
    public ConfiguredJsonSerializer Serializer { get; init; } = Serializer ?? ConfiguredJsonSerializers.Default;

    /// <inheritdoc/>
    protected override Task ModifyEnabledAsync(HttpRequestMessage Message, CancellationToken Token)
    {
        // Serialization happens on every call, so changes inside a mutable Content object show up
        // in each new message.
        var json = Serializer.Serialize(Content);

        // The body is UTF-8 text with media type application/json, whatever the serializer's
        // options are.
        Message.Content = new StringContent(json, Encoding.UTF8, "application/json");

        return base.ModifyEnabledAsync(Message, Token);
    }
}
