/*
 * Builds a tag request body as an ExpandoObject holding the name and color under the keys name and
 * color.
 */
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;
public class TagRequest : RequestBase
{
    protected override object GetNextContent() =>
        new ExpandoObject()
            .AddProperty(Name, "name")
            .AddProperty(Color, "color");
    public Optional<string> Name { get; set; } = new();
    public Optional<string> Color { get; set; } = new();
}
