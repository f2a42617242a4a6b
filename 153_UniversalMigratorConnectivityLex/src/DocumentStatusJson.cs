/*
 * A document status whose own equality contract keeps it unequal to any other TagJsonBase record,
 * even one with equal fields.
 */
using System.Extensions;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LexWorkplace;

public record DocumentStatusJson : TagJsonBase
{
    protected override Type EqualityContract { get; } = typeof(DocumentStatusJson);
}
