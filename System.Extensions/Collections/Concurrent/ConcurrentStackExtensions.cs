namespace System.Collections.Concurrent;

public static class ConcurrentStackExtensions
{
	/// <summary>
	/// Pushes the value on top of the stack.
	/// </summary>
	public static void Add<T>(this ConcurrentStack<T> This, T Value) => This.Push(Value);

	/// <summary>
	/// Pushes the values on top of the stack in their order, so the last one is on top.
	/// </summary>
	public static void Add<T>(this ConcurrentStack<T> This, params IEnumerable<T> Values)
	{
		foreach (var Value in Values)
			This.Push(Value);
	}

	/// <summary>
	/// Pops the top item and yields it, again and again until the stack is empty; items pushed
	/// meanwhile are yielded too, the newest first.
	/// </summary>
	public static IEnumerable<T> GetConsumingEnumerable<T>(this ConcurrentStack<T> This)
	{
		while (This.TryPop(out var Item))
			yield return Item;
	}
}
