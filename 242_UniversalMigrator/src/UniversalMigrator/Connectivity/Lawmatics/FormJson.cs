/*
 * Binds form attributes and links to the shared JsonBase shape.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record FormJson : JsonBase<FormJsonAttributes, FormJsonLinks>
{
}
