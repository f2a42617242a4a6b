namespace System.Threading.Tasks;

/// <summary>
/// An initializer that holds a list of loaded values of one type (the shape of
/// <see cref="AsyncArray{T}.Values"/>).
/// </summary>
public interface IValues<T>
{
	ImmutableArray<T> Values { get; }
}
