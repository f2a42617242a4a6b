/*
 * A generic record that specializes Authorization_Value to a nullable ImmutableArray<T>; its copy
 * constructor defers entirely to the base copy.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Agents;

public partial record Authorization_ApiClients<T>
    : Authorization_Value<ImmutableArray<T>?>
{
    protected Authorization_ApiClients(Authorization_ApiClients<T> original) : base(original) {}
    public Authorization_ApiClients() : base() { }
}
