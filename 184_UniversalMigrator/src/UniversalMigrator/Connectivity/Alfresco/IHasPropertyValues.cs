using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Alfresco;

/// <summary>
/// In Alfresco, the various properties of nodes
/// are very flexible: there is no fixed schema.
///
/// For deserialization and serialization,
/// this becomes very hard. The simplest way
/// to get around this is to use a key-value pair,
/// encapsulated in <see cref="ImmutableDictionary{TKey,TElement}"/>.
/// </summary>
public interface IHasPropertyValues
{
    /// <summary>
    /// These are a simple dictionary to get extremely flexible expandable parameters.
    /// </summary>
    public ImmutableDictionary<string, JsonElement> Properties { get; }
}
