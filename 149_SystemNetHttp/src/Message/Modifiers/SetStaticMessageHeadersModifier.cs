namespace System.Net.Http.Message.Modifiers;

/// <summary>
/// Sets fixed headers on the message itself (not its content), so it works on requests without a body.
/// </summary>
public record SetStaticMessageHeadersModifier : SetStaticHeadersModifier
{
	public SetStaticMessageHeadersModifier(IEnumerable<KeyValuePair<String, String>> Values, Boolean? RemoveFirst = null, Boolean? Enabled = null)
		: base(Values, RemoveFirst, Enabled)
	{
	}

	public SetStaticMessageHeadersModifier(String Name, String Value, Boolean? RemoveFirst = null, Boolean? Enabled = null)
		: base(Name, Value, RemoveFirst, Enabled)
	{
	}

	protected override void ApplyHeaders(HttpRequestMessage Message, ImmutableList<KeyValuePair<String, String>> Values)
		=> ApplyHeadersToMessage(Message, Values, RemoveFirst);
}
