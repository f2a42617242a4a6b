/*
 * Matter client entry that has no Id of its own: the contact id is written as "id", next to
 * "_destroy", for both the add and delete variants.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class CustomMatterClientRequest : MatterClientRequest
{
    public Optional<bool?> Destroy { get; set; } = new();

    public Optional<long?> ContactId { get; set; } = new();

    protected override object GetNextContent()
    {
        return new ExpandoObject()
            .AddProperty(ContactId, "id")
            .AddProperty(Destroy, "_destroy");
    }
}
