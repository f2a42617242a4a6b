/*
 * General instant messenger entry shared by the add, update and delete variants. GetNextContent
 * writes its fields into an ExpandoObject, with Value going out as "address".
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class CustomInstantMessengerRequest : InstantMessengerRequest
{
    public Optional<long?> Id { get; set; } = new();

    /// <summary>
    /// This is written as "_destroy", and DeleteInstantMessengerRequest sets it to true.
    /// </summary>
    public Optional<bool?> Destroy { get; set; } = new();

    public Optional<string> Name { get; set; } = new();

    public Optional<string> Value { get; set; } = new();

    protected override object GetNextContent()
    {
        return new ExpandoObject()
            .AddProperty(Id, "id")
            .AddProperty(Destroy, "_destroy")
            .AddProperty(Name, "name")
            .AddProperty(Value, "address");
    }
}
