using System.Collections;

namespace System;

/// <summary>A list of values to show in a display, each as one item.</summary>
public sealed class DisplayValues<T>(IEnumerable<T> Values) : IEnumerable<T>
{
	public IEnumerator<T> GetEnumerator() => Values.GetEnumerator();

	IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
