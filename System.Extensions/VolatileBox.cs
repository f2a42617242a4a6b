namespace System;

/// <summary>
/// A <see cref="Box{T}"/> that keeps its value in a holder swapped whole with volatile reads and
/// writes, so a reader never sees half of a struct (e.g. a <see cref="DateTimeOffset"/>) another
/// thread is writing, nor a stale value.
/// </summary>
internal sealed class VolatileBox<T> : Box<T>
{
	private sealed record Holder(T Value);

	private Holder Current;

	public VolatileBox(T Value)
	{
		Current = new(Value);
	}

	public override T Value
	{
		get => Threading.Volatile.Read(ref Current).Value;
		set => Threading.Volatile.Write(ref Current, new(value));
	}
}
