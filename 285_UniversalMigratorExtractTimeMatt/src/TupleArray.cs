using System.Collections;

namespace UniversalMigrator.Extract.TimeMatters;

/// <summary>
/// A fixed list of three-part tuples, written out in place and walked with a deconstructing
/// foreach, in the order given.
/// </summary>
internal sealed class TupleArray<T1, T2, T3>(params (T1, T2, T3)[] Items) : IReadOnlyList<(T1, T2, T3)>
{
	public (T1, T2, T3) this[int Index] => Items[Index];

	public int Count => Items.Length;

	public IEnumerator<(T1, T2, T3)> GetEnumerator() => ((IEnumerable<(T1, T2, T3)>)Items).GetEnumerator();

	IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
