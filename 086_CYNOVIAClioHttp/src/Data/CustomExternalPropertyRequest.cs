/*
 * General external property entry that the add, update and delete variants all map onto.
 * GetNextContent writes Id, Destroy, Name and Value under "id", "_destroy", "name" and "value".
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class CustomExternalPropertyRequest : ExternalPropertyRequest
{
    public Optional<long?> Id { get; set; } = new();

    public Optional<bool?> Destroy { get; set; } = new();

    public Optional<string> Name { get; set; } = new();

    public Optional<string> Value { get; set; } = new();

    protected override object GetNextContent()
    {
        return new ExpandoObject()
            .AddProperty(Id, "id")
            .AddProperty(Destroy, "_destroy")
            .AddProperty(Name, "name")
            .AddProperty(Value, "value");
    }
}
