namespace System.Net.Http.Message.Modifiers;

/// <summary>
/// Base for modifiers setting the <c><see cref="HttpRequestHeaders.Authorization"/></c> of the <c>message</c> by a given <c><see langword="string" /></c> as the value.
/// </summary>
/// <param name="Value">Value to set the <c><see cref="HttpRequestHeaders.Authorization"/></c> by.</param>
/// <param name="Enabled"><see langword="true" /> to modify the message, <see langword="false" /> to disable this modifier.</param>
public abstract record SetAuthorizationValueMessageModifier(string Value, bool? Enabled = null) : SetAuthorizationMessageModifier(Enabled)
{
    /// <summary>
    /// Value to set the <c><see cref="HttpRequestHeaders.Authorization"/></c> by.
    /// </summary>
    protected string Value { get; init; } = Value;

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Value);
}
