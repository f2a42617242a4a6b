/*
 * Pairs expense activity attributes and links under the common JsonBase shape.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record ExpenseActivityJson : JsonBase<ExpenseActivityJsonAttributes, ExpenseActivityJsonLinks>
{
}
