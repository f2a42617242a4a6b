namespace System;

/// <summary>
/// A string set up for comparison against other texts, by the rules of the current culture and
/// with case kept (e.g. "Paid" equals "Paid" but not "PAID"). Each test takes several candidates
/// and is true when any of them matches; null candidates match only a null text.
/// </summary>
public sealed class RegionalizedString
{
	public RegionalizedString(string? Value)
	{
		this.Value = Value;
	}

	public string? Value { get; }

	private static StringComparison Comparison => StringComparison.CurrentCulture;

	public bool Equals(params IEnumerable<string?> values) => values.Any(x => string.Equals(Value, x, Comparison));

	public bool Contains(params IEnumerable<string?> Values) => Value is { } This && Values.Any(x => x is not null && This.Contains(x, Comparison));

	public bool StartsWith(params IEnumerable<string?> Values) => Value is { } This && Values.Any(x => x is not null && This.StartsWith(x, Comparison));

	public bool EndsWith(params IEnumerable<string?> Values) => Value is { } This && Values.Any(x => x is not null && This.EndsWith(x, Comparison));

	/// <summary>
	/// True when any of the values starts with this text (the reverse of <see cref="StartsWith"/>),
	/// e.g. "Date" starts "Date7".
	/// </summary>
	public bool Starts(params IEnumerable<string?> Values) => Value is { } This && Values.Any(x => x is not null && x.StartsWith(This, Comparison));

	/// <summary>
	/// The input with every occurrence of this text replaced, compared as this text compares; a null
	/// or empty text replaces nothing.
	/// </summary>
	public string Replace(string Input, string? NewValue) => string.IsNullOrEmpty(Value) ? Input : Input.Replace(Value, NewValue, Comparison);

	public override bool Equals(object? obj) => obj is RegionalizedString Other && Equals(Other.Value);

	public override int GetHashCode() => Value is null ? 0 : string.GetHashCode(Value, Comparison);

	public override string ToString() => Value ?? "";
}
