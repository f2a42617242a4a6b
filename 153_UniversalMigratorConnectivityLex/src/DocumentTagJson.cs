/*
 * A document tag whose own equality contract keeps it unequal to any other TagJsonBase record,
 * even one with the same fields.
 */
using System.Extensions;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LexWorkplace;

public record DocumentTagJson : TagJsonBase
{
    protected override Type EqualityContract { get; } = typeof(DocumentTagJson);
}
