/*
 * Builds a group request body holding only the name, as an ExpandoObject under the key name.
 */
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;
public class GroupRequest : RequestBase
{
    protected override object GetNextContent() =>
        new ExpandoObject()
            .AddProperty(Name, "name");
    public Optional<string> Name { get; set; } = new();
}
