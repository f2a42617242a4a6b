using System.Runtime.InteropServices;

namespace System.Collections.Immutable;

public static class ImmutableArrayExtensions_AsImmutableArray
{
	/// <summary>
	/// The array as an immutable array without copying; the array must not be changed afterwards.
	/// </summary>
	public static ImmutableArray<T> AsImmutableArray<T>(this T[] This) => ImmutableCollectionsMarshal.AsImmutableArray(This);
}
