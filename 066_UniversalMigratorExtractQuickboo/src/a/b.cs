using System.Collections;

// Stand-in for the compiler-made type b<T> that the invoice record's debugger display builds from
// a collection expression: a read-only list over the items it is given.
internal sealed class b<T> : IReadOnlyList<T>
{
	private readonly T[] Items;

	public b(T[] Items) => this.Items = Items;

	public T this[int index] => Items[index];

	public int Count => Items.Length;

	public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)Items).GetEnumerator();

	IEnumerator IEnumerable.GetEnumerator() => Items.GetEnumerator();
}
