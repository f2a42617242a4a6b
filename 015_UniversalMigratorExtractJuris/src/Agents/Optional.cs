namespace UniversalMigrator.Extract.Juris.Agents;

/// <summary>
/// A value that a row may or may not have (an attachment without a body has none); what is taken
/// from it is as present as the value itself.
/// </summary>
internal sealed class Optional<T>
{
	public Optional(T? Value)
	{
		this.Value = Value;
	}

	public T? Value { get; }

	public bool HasValue => Value is not null;

	/// <summary>
	/// What the selector takes from the value; absent when the value is.
	/// </summary>
	public Optional<TResult> Select<TResult>(Func<T, TResult> Selector) => new(HasValue ? Selector(Value!) : default);

	public T? GetValueOrDefault() => Value;

	public static implicit operator T?(Optional<T>? This) => This is null ? default : This.Value;
}

internal static class Optional
{
	public static Optional<T> Create<T>(T? Value) => new(Value);
}
