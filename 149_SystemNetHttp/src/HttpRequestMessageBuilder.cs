/*
 * Composes request builders into one modifier. Actions is an immutable list, empty by default and
 * settable only at init. ModifyEnabledAsync awaits each builder's ModifyAsync on the same message
 * in list order, then runs the base step. The debugger display adds the action count.
 */
using System.Collections.Immutable;
using System.Net.Http.Message.Modifiers;

namespace System.Net.Http;

public record HttpRequestMessageBuilder : MessageModifier
{
    readonly ImmutableList<IHttpRequestMessageBuilder> actions = [];

    public HttpRequestMessageBuilder(bool? Enabled = default) : base(Enabled)
    { }

    public ImmutableList<IHttpRequestMessageBuilder> Actions
    {
        get => actions;
        init => actions = value;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add($"{Actions.Count} {nameof(Actions)}");

    protected override async Task ModifyEnabledAsync(HttpRequestMessage Message, CancellationToken Token)
    {
        // Each builder finishes before the next starts, so later actions see the message as
        // earlier ones left it.
        foreach (var X in Actions)
            await X.ModifyAsync(Message, Token);

        await base.ModifyEnabledAsync(Message, Token);
    }
}
