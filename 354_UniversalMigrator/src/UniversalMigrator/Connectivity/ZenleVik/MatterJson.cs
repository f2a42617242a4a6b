using System.Collections.Immutable;
using System.ComponentModel;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZenleVik;

/// <summary>
/// A case or matter in ZenleVik. Represents a legal matter with client details, staff assignments, status, and office information.
/// </summary>
public record MatterJson : JsonBase<long>
{
    /// <summary>
    /// Gets the name of the matter.
    /// </summary>
    public string? Name { get; init; }

    /// <summary>
    /// Gets the case number of the matter.
    /// </summary>
    public string? Case_Number { get; init; }

    /// <summary>
    /// Gets the status of the matter.
    /// </summary>
    public MatterJsonStatus Status { get; init; }

    /// <summary>
    /// Gets the description of the matter.
    /// </summary>
    public string? Description { get; init; }

    /// <summary>
    /// Gets the date when the matter was opened.
    /// </summary>
    public DateTimeOffset? Opened_Date { get; init; }

    /// <summary>
    /// Gets the date when the matter was closed.
    /// </summary>
    public DateTimeOffset? Closed_Date { get; init; }

    /// <summary>
    /// Gets the Statute of Limitations date for the matter.
    /// </summary>
    public DateTimeOffset? Sol_Date { get; init; }

    /// <summary>
    /// Gets the practice area for the matter.
    /// </summary>
    public string? Practice_Area { get; init; }

    /// <summary>
    /// Gets the case stage of the matter.
    /// </summary>
    public string? Case_Stage { get; init; }

    /// <summary>
    /// Gets the billing contact for the matter.
    /// </summary>
    public IdReferenceJson<long, ContactJson>? Billing_Contact { get; init; }

    /// <summary>
    /// Gets the staff assigned to the matter.
    /// </summary>
    public ImmutableArray<StaffJson>? Staff { get; init; }

    /// <summary>
    /// Gets the clients associated with the matter.
    /// </summary>
    public ImmutableArray<IdReferenceJson<long, PersonJson>>? Clients { get; init; }

    /// <summary>
    /// Gets the companies associated with the matter.
    /// </summary>
    public ImmutableArray<IdReferenceJson<long, CompanyJson>>? Companies { get; init; }

    /// <summary>
    /// Gets the custom field values for the matter.
    /// </summary>
    public ImmutableArray<CustomFieldValueJson>? Custom_Field_Values { get; init; }

    /// <summary>
    /// Gets the office where the matter is handled.
    /// </summary>
    public IdReferenceJson<long, OfficeJson>? Office { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Name)
        .Postfix.Add(Case_Number);
}
