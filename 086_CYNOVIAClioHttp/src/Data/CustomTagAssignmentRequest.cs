/*
 * Tag assignment entry keyed by a string Id rather than a long. GetNextContent writes it as "id"
 * next to "_destroy".
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class CustomTagAssignmentRequest : TagAssignmentRequest
{
    public Optional<string> Id { get; set; } = new();

    public Optional<bool?> Destroy { get; set; } = new();

    protected override object GetNextContent()
    {
        return new ExpandoObject()
            .AddProperty(Id, "id")
            .AddProperty(Destroy, "_destroy");
    }
}
