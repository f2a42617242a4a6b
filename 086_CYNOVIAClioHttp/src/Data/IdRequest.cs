/*
 * Minimal body that holds only an optional Id, written into an ExpandoObject as "id".
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class IdRequest : RequestBase
{
    public Optional<long?> Id { get; set; } = new();

    protected override object GetNextContent()
    {
        return new ExpandoObject()
            .AddProperty(Id, "id");
    }
}
