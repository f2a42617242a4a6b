namespace System;

/// <summary>
/// A type that keeps one shared instance of itself in <see cref="Instance"/>.
/// </summary>
public interface IInstance<T>
	where T : IInstance<T>
{
	static abstract T Instance { get; }
}
