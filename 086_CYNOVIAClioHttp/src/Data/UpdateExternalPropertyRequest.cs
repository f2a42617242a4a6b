/*
 * Changes an existing external property, found by its Id. Name and Value start as null, so callers
 * must set both before GetNextContent copies them.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class UpdateExternalPropertyRequest : ExternalPropertyRequest
{
    public long Id { get; set; }

    public string Name { get; set; } = null!;

    public string Value { get; set; } = null!;

    protected override object GetNextContent()
    {
        return new CustomExternalPropertyRequest
        {
            Id = Id,
            Name = Name,
            Value = Value,
        };
    }
}
