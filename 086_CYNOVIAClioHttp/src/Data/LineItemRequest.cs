/*
 * Builds a line item request body as an ExpandoObject. The four related record ids go through
 * AddIdProperty under keys without the _id suffix, and every other Optional field goes through
 * AddProperty under its snake case key.
 */
using System.Dynamic;
using System.Text.Json;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Data;

public class LineItemRequest
    : RequestBase
{
    /// <summary>
    /// The chain runs in a fixed order: ids first, then the scalar fields in alphabetical key
    /// order, with each call's result feeding the next.
    /// </summary>
    protected override object GetNextContent()
    {
        return new ExpandoObject()
            .AddIdProperty(Activity_Id, "activity")
            .AddIdProperty(Bill_Id, "bill")
            .AddIdProperty(Group_Ordering_Id, "group_ordering")
            .AddIdProperty(Matter_Id, "matter")
            .AddProperty(Date, "date")
            .AddProperty(Description, "description")
            .AddProperty(Kind, "kind")
            .AddProperty(Note, "note")
            .AddProperty(Price, "price")
            .AddProperty(Quantity, "quantity")
            .AddProperty(Secondary_Taxable, "secondary_taxable")
            .AddProperty(Taxable, "taxable")
            .AddProperty(Update_Original_Record, "update_original_record")
            ;
    }
    public Optional<long?> Activity_Id { get; set; } = new();
    public Optional<long?> Bill_Id { get; set; } = new();
    public Optional<long?> Matter_Id { get; set; } = new();
    public Optional<long?> Group_Ordering_Id { get; set; } = new();
    public Optional<DateTimeOffset?> Date { get; set; } = new();
    public Optional<string?> Description { get; set; } = new();
    /// <summary>
    /// Kind is passed without LowerStringValue, unlike the enum fields in DamageRequest and
    /// NoteRequest.
    /// </summary>
    public Optional<LineItemJsonKind> Kind { get; set; } = new();
    public Optional<string?> Note { get; set; } = new();
    public Optional<decimal?> Price { get; set; } = new();
    public Optional<decimal?> Quantity { get; set; } = new();
    public Optional<bool?> Secondary_Taxable { get; set; } = new();
    public Optional<bool?> Taxable { get; set; } = new();
    public Optional<bool?> Update_Original_Record { get; set; } = new();
}
