namespace Register.Abstractions;

/// <summary>
/// The id of a record in the migration register: a text that the agents hold while they build the
/// ids of the packets derived from one record, and that stands wherever a packet id does.
/// </summary>
internal readonly record struct RegisterId(string Value)
{
	public static implicit operator RegisterId(string Value) => new(Value);

	public static implicit operator string(RegisterId Id) => Id.Value;

	public override string ToString() => Value;
}
