namespace System;

/// <summary>
/// A value lent out together with what disposing gives back (e.g. a lease on it): dispose it as soon
/// as the value is no longer needed.
/// </summary>
public sealed class DisposableValue<T>(T Value, IDisposable? Owner = null) : IDisposable
{
	public T Value { get; } = Value;

	public void Dispose() => Owner?.Dispose();
}
