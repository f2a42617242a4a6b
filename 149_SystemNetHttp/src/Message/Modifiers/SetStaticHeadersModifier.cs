namespace System.Net.Http.Message.Modifiers;

/// <summary>
/// Sets headers fixed at construction. The values are copied, so later changes to the caller's
/// sequence have no effect. RemoveFirst (default true) clears earlier values of the same names.
/// </summary>
public abstract record SetStaticHeadersModifier : SetHeadersModifier
{
	protected SetStaticHeadersModifier(IEnumerable<KeyValuePair<String, String>> Values, Boolean? RemoveFirst = null, Boolean? Enabled = null) : base(Enabled)
	{
		this.Values = Values.ToImmutableList();
		this.RemoveFirst = RemoveFirst ?? true;
	}

	protected SetStaticHeadersModifier(String Name, String Value, Boolean? RemoveFirst = null, Boolean? Enabled = null)
		: this([KeyValuePair.Create(Name, Value)], RemoveFirst, Enabled)
	{
	}

	public ImmutableList<KeyValuePair<String, String>> Values { get; init; }

	public Boolean RemoveFirst { get; init; }

	protected override ImmutableList<KeyValuePair<String, String>> GetEnabledHeaders() => base.GetEnabledHeaders().AddRange(Values);
}
