/*
 * A contact tag whose own equality contract keeps it unequal to any other TagJsonBase record, even
 * one with the same field values.
 */
using System.Extensions;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LexWorkplace;

public record ContactTagJson : TagJsonBase
{
    protected override Type EqualityContract { get; } = typeof(ContactTagJson);
}
