using System.Diagnostics.CodeAnalysis;

namespace System;

/// <summary>
/// Turns a text into a list of values of T, reporting whether it could.
/// </summary>
public abstract record ListParser<T> : DisplayRecord
{
	public abstract bool TryGetValue(string Input, [NotNullWhen(true)] out ImmutableList<T> Result);

	/// <summary>
	/// The values read from the text; none when it does not parse.
	/// </summary>
	public ImmutableList<T> GetValue(string Input) => TryGetValue(Input, out var Result) ? Result : [];
}
