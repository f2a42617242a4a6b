/*
 * Builds a fixed fee category request body as an ExpandoObject. It passes name, description and
 * amount to AddProperty under keys that match the property names in lower case.
 */
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;
public class FixedFeeCategoryRequest : RequestBase
{
    protected override object GetNextContent() =>
        new ExpandoObject()
            .AddProperty(Name, "name")
            .AddProperty(Description, "description")
            .AddProperty(Amount, "amount");
    public Optional<string> Name{ get; set; } = new Optional<string>();
    public Optional<string> Description { get; set; } = new Optional<string>();
    public Optional<decimal?> Amount { get; set; } = new Optional<decimal?>();
}
