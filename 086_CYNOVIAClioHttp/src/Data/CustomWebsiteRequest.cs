/*
 * General website entry behind the add, update and delete variants. GetNextContent writes its
 * Optional fields into an ExpandoObject.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class CustomWebsiteRequest : WebsiteRequest
{
    public Optional<long?> Id { get; set; } = new();

    /// <summary>
    /// This is written as "_destroy", and of the website requests only DeleteWebsiteRequest sets
    /// it.
    /// </summary>
    public Optional<bool?> Destroy { get; set; } = new();

    public Optional<string> Name { get; set; } = new();

    public Optional<string> Value { get; set; } = new();

    public Optional<bool?> Default { get; set; } = new();

    protected override object GetNextContent()
    {
        // Value goes out as "address" and Default as "default_web_site".
        return new ExpandoObject()
            .AddProperty(Id, "id")
            .AddProperty(Destroy, "_destroy")
            .AddProperty(Name, "name")
            .AddProperty(Value, "address")
            .AddProperty(Default, "default_web_site");
    }
}
