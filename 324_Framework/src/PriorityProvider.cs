/*
 * Base for priority sources. A type lookup built at construction answers first; otherwise an
 * instance whose type is this provider's own type gets priority zero.
 */
namespace Framework;

public abstract class PriorityProvider<T> : Extension, IPriorityProvider

{
    protected PriorityProvider() => TypeLookup = CreateTypeLookup();
    protected Dictionary<Type, long?> TypeLookup { get; private set; }
    /// <summary>
    /// Empty by default, so without an override only the own-type rule yields a value.
    /// </summary>
    protected virtual Dictionary<Type, long?> CreateTypeLookup() => [];
    public virtual long? GetPriority(Extension Instance)
    {
        var ret = default(long?);
        // Matches the exact runtime type only, so subclasses of a listed type fall through.
        if (TypeLookup.TryGetValue(Instance.GetType(), out var Found)) ret = Found;
        else if (Instance.GetType() == GetType()) ret = 0;
        return ret;
    }
}
