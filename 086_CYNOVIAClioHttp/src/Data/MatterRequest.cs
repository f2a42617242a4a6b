/*
 * Builds the matter request body as an ExpandoObject. The four nested lists are first turned into
 * locals through Convert with their element type, then added beside the scalar fields. Related
 * record ids go through AddIdPropertyNullIsString instead of the AddIdProperty used by the other
 * requests. The class also implements ICustomFieldValueRequest.
 */
using System.Dynamic;
using System.Text.Json;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Data;

public class MatterRequest
    : RequestBase, ICustomFieldValueRequest
{
    protected override object GetNextContent()
    {
        // Converting the nested lists before the chain keeps the builder expression to plain
        // AddProperty calls; each Convert names the element type that its Optional list already
        // holds.
        var tags = Tags
            .Convert<TagAssignmentRequest>()
            ;
        var cfvs = Custom_Field_Values
            .Convert<CustomFieldValueRequest>()
            ;
        var recipients = Matter_Bill_Recipients
            .Convert<MatterBillRecipientRequest>()
            ;
        var clients = Clients
            .Convert<MatterClientRequest>()
            ;
        // Keys drop the _id suffix for the six related record ids, so Client_Id becomes client and
        // Responsible_Staff_Id becomes responsible_staff.
        return new ExpandoObject()
            // Header Fields
            // --------------------
            .AddIdPropertyNullIsString(Client_Id, "client")
            .AddIdPropertyNullIsString(Group_Id, "group")
            .AddIdPropertyNullIsString(Originating_Attorney_Id, "originating_attorney")
            .AddIdPropertyNullIsString(Practice_Area_Id, "practice_area")
            .AddIdPropertyNullIsString(Responsible_Attorney_Id, "responsible_attorney")
            .AddIdPropertyNullIsString(Responsible_Staff_Id, "responsible_staff")
            .AddProperty(Billable, "billable")
            .AddProperty(Client_Reference, "client_reference")
            .AddProperty(Custom_Number, "custom_number")
            .AddProperty(Description, "description")
            .AddProperty(Display_Number, "display_number")
            .AddProperty(Location, "location")
            .AddProperty(Reset_Matter_Number, "reset_matter_number")
            .AddProperty(tags, "tags")
            .AddProperty(cfvs, "custom_field_values")
            .AddProperty(recipients, "matter_bill_recipients")
            .AddProperty(clients, "clients")

            // Settings
            // --------------------
            .AddProperty(Status, "status")
            .AddProperty(Open_Date, "open_date")
            .AddProperty(Pending_Date, "pending_date")
            .AddProperty(Close_Date, "close_date");
    }
    public Optional<long?> Client_Id { get; set; } = new();
    public Optional<long?> Group_Id { get; set; } = new();
    public Optional<long?> Practice_Area_Id { get; set; } = new();
    public Optional<long?> Originating_Attorney_Id { get; set; } = new();
    public Optional<long?> Responsible_Attorney_Id { get; set; } = new();
    public Optional<long?> Responsible_Staff_Id { get; set; } = new();
    public Optional<bool?> Billable { get; set; } = new();
    public Optional<string?> Client_Reference { get; set; } = new();
    public Optional<string?> Custom_Number { get; set; } = new();
    /// <summary>
    /// The three date fields are sent in the Settings group after Status, as DateTimeOffset values
    /// under open_date, pending_date and close_date.
    /// </summary>
    public Optional<DateTimeOffset?> Close_Date { get; set; } = new();
    public Optional<string?> Description { get; set; } = new();
    public Optional<string?> Display_Number { get; set; } = new();
    public Optional<string?> Location { get; set; } = new();
    public Optional<DateTimeOffset?> Open_Date { get; set; } = new();
    public Optional<DateTimeOffset?> Pending_Date { get; set; } = new();
    public Optional<bool?> Reset_Matter_Number { get; set; } = new();
    /// <summary>
    /// Status is the only field whose Optional wraps a nullable enum, and it is passed to
    /// AddProperty without a converter.
    /// </summary>
    public Optional<MatterJsonStatus?> Status { get; set; } = new();
    public Optional<List<TagAssignmentRequest>> Tags { get; set; } = new();
    /// <summary>
    /// Holds CustomFieldValueRequest items, which are converted and sent under custom_field_values.
    /// </summary>
    public Optional<List<CustomFieldValueRequest>> Custom_Field_Values { get; set; } = new();
    public Optional<List<MatterBillRecipientRequest>> Matter_Bill_Recipients { get; set; } = new();
    public Optional<List<MatterClientRequest>> Clients { get; set; } = new();
}
