/*
 * Builds a relationship request body as an ExpandoObject, tying a contact to a matter through the
 * AddIdProperty keys contact and matter, plus a description.
 */
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;
public class RelationshipRequest : RequestBase
{
    protected override object GetNextContent() =>
        new ExpandoObject()
            .AddIdProperty(Contact_Id, "contact")
            .AddIdProperty(Matter_Id, "matter")
            .AddProperty(Description, "description");
    public Optional<long?> Contact_Id { get; set; } = new();
    public Optional<long?> Matter_Id { get; set; } = new();
    public Optional<string?> Description { get; set; } = new();
}
