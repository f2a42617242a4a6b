using System.Dynamic;

namespace UniversalMigrator.Connectivity.Lawmatics;

public abstract record CommandBase : DisplayRecord, ICustomContent<ExpandoObject>
{
    /// <summary>
    /// The explicit interface member forwards to the virtual method so subclasses can extend the
    /// content.
    /// </summary>
    object? ICustomContent<ExpandoObject>.GetNextContent() => GetNextContent();
    /// <summary>
    /// The chain starts from an empty object.
    /// </summary>
    protected virtual ExpandoObject GetNextContent() => new();
    /// <summary>
    /// An absent value, so a property that starts with it is left out of the body until set.
    /// </summary>
    protected static Optional<T> Empty<T>() => Optional<T>.Undefined;
}
