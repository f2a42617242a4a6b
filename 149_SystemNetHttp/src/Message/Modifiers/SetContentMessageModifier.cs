namespace System.Net.Http.Message.Modifiers;

/// <summary>
/// Base for modifiers setting the <c><see cref="HttpRequestMessage.Content"/></c> of the <c>message</c>.
/// </summary>
/// <inheritdoc cref="MessageModifier(bool?)"/>
public abstract record SetContentMessageModifier(bool? Enabled = null) : MessageModifier(Enabled);
