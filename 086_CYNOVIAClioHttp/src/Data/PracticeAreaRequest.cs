/*
 * Builds a practice area request body as an ExpandoObject, with the code and name under matching
 * keys.
 */
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;
public class PracticeAreaRequest : RequestBase
{
    protected override object GetNextContent() =>
        new ExpandoObject()
            .AddProperty(Code, "code")
            .AddProperty(Name, "name");
    public Optional<string> Code { get; set; } = new();
    public Optional<string> Name { get; set; } = new();
}
