namespace System.Net.Http.Message.Modifiers;

/// <summary>
/// Base for modifiers setting the <c><see cref="HttpRequestHeaders.Authorization"/></c> of the <c>message</c>.
/// </summary>
public abstract record SetAuthorizationMessageModifier(bool? Enabled = null) : MessageModifier(Enabled);
