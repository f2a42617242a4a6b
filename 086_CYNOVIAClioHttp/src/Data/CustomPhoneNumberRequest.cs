/*
 * General phone number entry behind the add, update and delete variants. GetNextContent writes its
 * Optional fields into an ExpandoObject.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class CustomPhoneNumberRequest : PhoneNumberRequest
{
    public Optional<long?> Id { get; set; } = new();

    public Optional<bool?> Destroy { get; set; } = new();

    public Optional<string> Name { get; set; } = new();

    public Optional<string> Value { get; set; } = new();

    public Optional<bool?> Default { get; set; } = new();

    protected override object GetNextContent()
    {
        // Value goes out as "number" and Default as "default_number", not under their property
        // names.
        return new ExpandoObject()
            .AddProperty(Id, "id")
            .AddProperty(Destroy, "_destroy")
            .AddProperty(Name, "name")
            .AddProperty(Value, "number")
            .AddProperty(Default, "default_number");
    }
}
