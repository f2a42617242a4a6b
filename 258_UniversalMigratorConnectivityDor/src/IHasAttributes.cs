/*
 * Lets code read any implementing type's attributes as a nullable immutable array.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Dordelio;

public interface IHasAttributes
{
    ImmutableArray<AttributeJson>? Attributes { get; }
}
