/*
 * Describes a command that sets fields on a matter. Scalar fields are Optional values, three
 * references are IdCommand values, and custom field values start as an empty list. GetNextContent
 * extends the base content by passing every member, together with its own name, to McAdd in
 * declaration order.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZenleVik;

public record MatterCommand : Command
{
    public Optional<string> Name { get; init; }

    public Optional<string> Case_Number { get; init; }

    public Optional<string> Description { get; init; }

    public Optional<MatterJsonStatus> Status { get; init; }

    public Optional<DateTimeOffset?> Opened_Date { get; init; }

    public Optional<DateTimeOffset?> Closed_Date { get; init; }

    public IdCommand Billing_Contact { get; init; }

    public IdCommand Practice_Area_Reference { get; init; }

    public IdCommand Case_Stage_Reference { get; init; }

    /// <summary>
    /// Starts empty, so an unset list is handed to McAdd as an empty list rather than null.
    /// </summary>
    public ImmutableList<CustomFieldValueCommand> Custom_Field_Values { get; init; } = [];

    protected override ExpandoObject GetNextContent()
    {
        // The chain builds on the base content, so base fields are in place before these. Because
        // nameof is used, each key always matches its property name, and renaming a property
        // changes the key that is emitted.
        return base.GetNextContent().
            McAdd(Name, nameof(Name)).
            McAdd(Case_Number, nameof(Case_Number)).
            McAdd(Description, nameof(Description)).
            McAdd(Status, nameof(Status)).
            McAdd(Opened_Date, nameof(Opened_Date)).
            McAdd(Closed_Date, nameof(Closed_Date)).
            McAdd(Billing_Contact, nameof(Billing_Contact)).
            McAdd(Practice_Area_Reference, nameof(Practice_Area_Reference)).
            McAdd(Case_Stage_Reference, nameof(Case_Stage_Reference))!.
            McAdd(Custom_Field_Values, nameof(Custom_Field_Values));
    }
}
