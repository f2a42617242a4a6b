namespace System.Threading.Tasks;

/// <summary>
/// A cache whose loaded ids can be read, e.g. to query the items of each cached parent.
/// </summary>
public interface ISafeIds<TKey>
{
	IEnumerable<TKey> SafeIds { get; }
}
