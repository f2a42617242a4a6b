namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>
/// The three parts of a matter key, as the rows read them with ParseMatterId; it stands for and
/// turns into the same tuple.
/// </summary>
internal readonly record struct MatterId(string Part1, string Part2, string Part3)
{
	public static implicit operator MatterId((string, string, string) Value) => new(Value.Item1, Value.Item2, Value.Item3);

	public static implicit operator (string, string, string)(MatterId Value) => (Value.Part1, Value.Part2, Value.Part3);
}
