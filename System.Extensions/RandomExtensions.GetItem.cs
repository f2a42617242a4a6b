namespace System;

public static class RandomExtensions_GetItem
{
	/// <summary>
	/// One of Choices, picked at random; Choices must not be empty.
	/// </summary>
	public static T GetItem<T>(this Random This, IReadOnlyList<T> Choices) => Choices[This.Next(Choices.Count)];
}
