/*
 * Defines an immutable record that carries one row of link figures, keyed by source table, source
 * column and target table.
 */
using System.Collections.Frozen;
using System.Collections.Immutable;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Nodes;

using Microsoft.EntityFrameworkCore;

namespace UniversalMigrator.Utilities.LinkValidation.Agents;

/// <summary>
/// As a record deriving from DisplayRecord, two instances compare equal only when these properties
/// and the base record's members all match.
/// </summary>
public record MetricItem : DisplayRecord
{
    /// <summary>
    /// Each property is required and init-only, so an object initializer must set all twelve, and
    /// none can change afterward.
    /// </summary>
    public required string Source_Table { get; init; }
    public required string From_Column_Id { get; init; }
    public required string To_Table { get; init; }
    public required bool To_Table_IsUnknown { get; init; }
    /// <summary>
    /// The figures are 64-bit long values, so totals beyond the int range still fit.
    /// </summary>
    public required long Link_Count { get; init; }
    public required long Link_IsEmpty { get; init; }
    public required long Link_IsValid { get; init; }
    public required long Link_IsBroken { get; init; }
    public required long Link_IsUnknown { get; init; }
    public required long Link_ValidIds { get; init; }
    public required long Link_BrokenIds { get; init; }
    public required long Link_UnknownIds { get; init; }
}
