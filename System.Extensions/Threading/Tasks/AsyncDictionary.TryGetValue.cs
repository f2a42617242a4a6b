using System.Diagnostics.CodeAnalysis;

namespace System.Threading.Tasks;

public abstract partial class AsyncDictionary<TKey, TValue, TInput>
{
	/// <summary>
	/// The loaded value under the id, as <see cref="ById"/> holds it.
	/// </summary>
	public bool TryGetValue(TKey Id, [MaybeNullWhen(false)] out TValue Value) => ById.TryGetValue(Id, out Value);
}
