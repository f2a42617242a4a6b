namespace System.Threading.Tasks;

public abstract partial class AsyncArray<T>
{
	/// <summary>
	/// The loaded values (<see cref="Values"/>), under the name that a cache's single value takes.
	/// </summary>
	public ImmutableArray<T> Value => Values;
}
